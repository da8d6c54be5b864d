// Stand-in for NGUI's UIScrollView: moves its content by shifting the transform against the panel's clip offset.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted }

	public Movement movement = Movement.Horizontal;
	public bool disableDragIfFits;
	public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;

	UIPanel mPanel;
	bool mPressed;

	public UIPanel panel { get { if (mPanel == null) mPanel = GetComponent<UIPanel>(); return mPanel; } }
	public bool canMoveHorizontally { get { return movement != Movement.Vertical; } }
	public bool canMoveVertically { get { return movement != Movement.Horizontal; } }

	// Bounds of the active child widgets in this transform's space.
	public Bounds bounds
	{
		get
		{
			Bounds b = new Bounds();
			bool any = false;
			foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
			{
				foreach (Vector3 c in w.worldCorners)
				{
					Vector3 p = transform.InverseTransformPoint(c);
					if (any) b.Encapsulate(p);
					else { b = new Bounds(p, Vector3.zero); any = true; }
				}
			}
			return b;
		}
	}

	bool fits
	{
		get
		{
			Vector3 s = bounds.size;
			Vector4 r = panel.finalClipRegion;
			return (!canMoveHorizontally || s.x <= r.z) && (!canMoveVertically || s.y <= r.w);
		}
	}

	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		panel.clipOffset -= new Vector2(relative.x, relative.y);
	}

	// Puts the content's top-left corner at the clip region's top-left corner.
	public void ResetPosition()
	{
		if (GetComponentsInChildren<UIWidget>().Length == 0) return;
		Bounds b = bounds;
		Vector4 r = panel.finalClipRegion;
		Vector3 move = Vector3.zero;
		if (canMoveHorizontally) move.x = (r.x - r.z * 0.5f) - b.min.x;
		if (canMoveVertically) move.y = (r.y + r.w * 0.5f) - b.max.y;
		MoveRelative(move);
	}

	// Scroll bars would drive the position here; there are none.
	public void UpdatePosition() { }

	public bool RestrictWithinBounds(bool instant)
	{
		Bounds b = bounds;
		Vector3 offset = panel.CalculateConstrainOffset(b.min, b.max);
		if (!canMoveHorizontally) offset.x = 0f;
		if (!canMoveVertically) offset.y = 0f;
		if (offset.sqrMagnitude < 0.1f) return false;
		if (instant) MoveRelative(offset);
		else SpringPanel.Begin(gameObject, transform.localPosition + offset, 13f);
		return true;
	}

	public void Press(bool pressed)
	{
		if (pressed && disableDragIfFits && fits) return;
		mPressed = pressed;
		if (pressed)
		{
			foreach (SpringPanel sp in GetComponents<SpringPanel>()) sp.enabled = false;
		}
		else RestrictWithinBounds(false);
	}

	// Moves by the current touch's delta (one pixel per unit) along the allowed axes.
	public void Drag()
	{
		if (!mPressed || UICamera.currentTouch == null) return;
		Vector2 d = UICamera.currentTouch.delta;
		MoveRelative(new Vector3(canMoveHorizontally ? d.x : 0f, canMoveVertically ? d.y : 0f, 0f));
	}
}
