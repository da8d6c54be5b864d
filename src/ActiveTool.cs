using UnityEngine;

/// <summary>
/// Sets an object and everything under it active or inactive.
/// </summary>
public class ActiveTool {
	public static void ActiveAll(GameObject go) {
		SetActiveAll(go.transform, true);
	}

	public static void DeactiveAll(GameObject go) {
		SetActiveAll(go.transform, false);
	}

	static void SetActiveAll(Transform tf, bool value) {
		tf.gameObject.SetActive(value);
		for (int i = 0; i < tf.childCount; i++) {
			SetActiveAll(tf.GetChild(i), value);
		}
	}
}
