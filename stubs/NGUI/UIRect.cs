// Stand-in for NGUI's UIRect (the common base of widgets and panels).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public GameObject cachedGameObject { get { return gameObject; } }
	public Transform cachedTransform { get { return transform; } }
	public abstract float alpha { get; set; }

	// The nearest UIRect above this one.
	public UIRect parent
	{
		get { Transform p = transform.parent; return p == null ? null : p.GetComponentInParent<UIRect>(); }
	}
}
