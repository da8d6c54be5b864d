// Stand-in for NGUI's UIPanel: keeps depth, alpha and the clip region; no draw calls are built.
using UnityEngine;

public class UIPanel : UIRect
{
	[SerializeField] float mAlpha = 1f;
	public int depth;
	public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
	public Vector2 clipOffset;
	public Vector4 baseClipRegion;
	public Vector2 clipSoftness;

	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

	// Without clipping the panel covers the screen.
	public float width { get { return clipping != UIDrawCall.Clipping.None ? baseClipRegion.z : Screen.width; } }
	public float height { get { return clipping != UIDrawCall.Clipping.None ? baseClipRegion.w : Screen.height; } }

	// The visible area in the panel's local space: centre x, y, then width, height.
	public Vector4 finalClipRegion
	{
		get
		{
			if (clipping == UIDrawCall.Clipping.None) return new Vector4(0f, 0f, width, height);
			return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w);
		}
	}

	// Bottom-left, top-left, top-right, bottom-right.
	public Vector3[] worldCorners
	{
		get
		{
			Vector4 r = finalClipRegion;
			float x0 = r.x - r.z * 0.5f, y0 = r.y - r.w * 0.5f, x1 = r.x + r.z * 0.5f, y1 = r.y + r.w * 0.5f;
			Transform t = transform;
			return new Vector3[] { t.TransformPoint(new Vector3(x0, y0)), t.TransformPoint(new Vector3(x0, y1)),
				t.TransformPoint(new Vector3(x1, y1)), t.TransformPoint(new Vector3(x1, y0)) };
		}
	}

	// Nothing is batched, so there is nothing to rebuild.
	public void SetDirty() { }

	// The move that brings the content [min, max] (local space) inside the clip region, softness excluded.
	public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
	{
		Vector4 r = finalClipRegion;
		float hw = r.z * 0.5f - clipSoftness.x, hh = r.w * 0.5f - clipSoftness.y;
		return new Vector3(Constrain(min.x, max.x, r.x - hw, r.x + hw), Constrain(min.y, max.y, r.y - hh, r.y + hh), 0f);
	}

	static float Constrain(float cMin, float cMax, float aMin, float aMax)
	{
		if (cMax - cMin > aMax - aMin)
		{
			// Larger content must keep the area covered.
			if (cMax < aMax) return aMax - cMax;
			if (cMin > aMin) return aMin - cMin;
		}
		else
		{
			if (cMin < aMin) return aMin - cMin;
			if (cMax > aMax) return aMax - cMax;
		}
		return 0f;
	}
}
