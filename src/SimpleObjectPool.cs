using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses copies of a prefab: Spawn takes a free copy (or makes one), Recycle hides it for reuse.
/// </summary>
public class SimpleObjectPool {
	static Dictionary<GameObject, List<GameObject>> freeDict = new Dictionary<GameObject, List<GameObject>>();
	static Dictionary<GameObject, GameObject> prefabOfSpawned = new Dictionary<GameObject, GameObject>();

	public static void CreatePool(GameObject prefab, int count) {
		List<GameObject> freeList = GetFreeList(prefab);
		while (freeList.Count < count) {
			GameObject go = Object.Instantiate(prefab) as GameObject;
			go.SetActive(false);
			freeList.Add(go);
		}
	}

	public static GameObject Spawn(GameObject prefab, Transform parent) {
		return Spawn(prefab, parent, Vector3.zero);
	}

	public static GameObject Spawn(GameObject prefab, Transform parent, Vector3 localPosition) {
		List<GameObject> freeList = GetFreeList(prefab);
		GameObject go = null;
		// Copies destroyed with their scene are dropped.
		while (go == null && freeList.Count > 0) {
			go = freeList[freeList.Count - 1];
			freeList.RemoveAt(freeList.Count - 1);
		}
		if (go == null) {
			go = Object.Instantiate(prefab) as GameObject;
		}
		Transform t = go.transform;
		t.parent = parent;
		t.localPosition = localPosition;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.gameObject.layer;
		go.SetActive(true);
		prefabOfSpawned[go] = prefab;
		return go;
	}

	public static void Recycle(GameObject go) {
		GameObject prefab;
		if (prefabOfSpawned.TryGetValue(go, out prefab)) {
			prefabOfSpawned.Remove(go);
			go.SetActive(false);
			// Off its parent, so the parent's childCount counts only the copies in use.
			go.transform.parent = null;
			GetFreeList(prefab).Add(go);
		} else {
			Object.Destroy(go);
		}
	}

	static List<GameObject> GetFreeList(GameObject prefab) {
		List<GameObject> freeList;
		if (!freeDict.TryGetValue(prefab, out freeList)) {
			freeList = new List<GameObject>();
			freeDict.Add(prefab, freeList);
		}
		return freeList;
	}
}
