// Stand-in for NGUI's NGUITools (the helpers the game calls).
using UnityEngine;

public static class NGUITools
{
	// A copy of the prefab under the parent, on the parent's layer, with an identity local transform.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}

	// The third argument (an old-Unity compatibility mode) changes nothing here.
	public static void SetActive(GameObject go, bool state, bool compatibilityMode)
	{
		SetActive(go, state);
	}

	public static bool GetActive(Behaviour mb)
	{
		return mb != null && mb.enabled && mb.gameObject.activeInHierarchy;
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		return go == null ? null : go.GetComponentInParent<T>();
	}

	public static void SetLayer(GameObject go, int layer)
	{
		go.layer = layer;
		Transform t = go.transform;
		for (int i = 0; i < t.childCount; i++) SetLayer(t.GetChild(i).gameObject, layer);
	}

	// Widgets here keep no cached panel, so there is nothing to refresh.
	public static void MarkParentAsChanged(GameObject go)
	{
	}
}
