using UnityEngine;

public class TransformUtil {
	// The first child named name; isDeep searches all descendants, depth first.
	public static Transform FindChildTf(Transform parent, string name, bool isDeep) {
		for (int i = 0; i < parent.childCount; i++) {
			Transform child = parent.GetChild(i);
			if (child.name == name) {
				return child;
			}
			if (isDeep) {
				Transform found = FindChildTf(child, name, true);
				if (found != null) {
					return found;
				}
			}
		}
		return null;
	}
}
