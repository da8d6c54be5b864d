using UnityEngine;

/// <summary>
/// Scroll view helpers: centring on a point and culling rows outside the panel.
/// </summary>
public class ScrollViewUtil {
	// Moves the scroll view so that worldPos sits at the panel's centre, along the axes it can move.
	public static void CenterOn(UIScrollView scrollView, Vector3 worldPos, bool instant) {
		Vector3[] corners = scrollView.panel.worldCorners;
		Vector3 panelCenter = (corners[0] + corners[2]) * 0.5f;
		Transform tf = scrollView.transform;
		Vector3 offset = tf.InverseTransformPoint(worldPos) - tf.InverseTransformPoint(panelCenter);
		if (!scrollView.canMoveHorizontally) offset.x = 0f;
		if (!scrollView.canMoveVertically) offset.y = 0f;
		offset.z = 0f;
		if (instant) {
			scrollView.MoveRelative(-offset);
		} else {
			SpringPanel.Begin(scrollView.gameObject, tf.localPosition - offset, 8f);
		}
	}

	// True when a row of size (scaled) centred at itemLp lies outside the corners; corners and
	// itemLp are in the container's space.
	public static bool IsCullItem(UIScrollView.Movement movement, Vector3[] corners, Transform container, Vector3 itemLp, Vector3 itemScale, float size) {
		if (movement == UIScrollView.Movement.Vertical) {
			float half = size * itemScale.y * 0.5f;
			return itemLp.y - half > corners[1].y || itemLp.y + half < corners[0].y;
		}
		float halfW = size * itemScale.x * 0.5f;
		return itemLp.x - halfW > corners[2].x || itemLp.x + halfW < corners[0].x;
	}

	// Activates the container's children within the panel (widened by margin) and deactivates the rest.
	public static void UpdateContainerChildActive(UIScrollView.Movement movement, UIPanel panel, Transform container, float margin) {
		Vector3[] corners = LocalCorners(panel, container);
		for (int i = 0; i < container.childCount; i++) {
			SetChildActive(movement, corners, container.GetChild(i), margin);
		}
	}

	public static void UpdateContainerChildActive(UIScrollView.Movement movement, UIPanel panel, Transform container, BetterList<Transform> childList, float margin) {
		Vector3[] corners = LocalCorners(panel, container);
		for (int i = 0; i < childList.size; i++) {
			SetChildActive(movement, corners, childList[i], margin);
		}
	}

	static Vector3[] LocalCorners(UIPanel panel, Transform container) {
		Vector3[] corners = panel.worldCorners;
		for (int i = 0; i < corners.Length; i++) {
			corners[i] = container.InverseTransformPoint(corners[i]);
		}
		return corners;
	}

	static void SetChildActive(UIScrollView.Movement movement, Vector3[] corners, Transform child, float margin) {
		bool culled = IsCullItem(movement, corners, child.parent, child.localPosition, Vector3.one, margin * 2f);
		NGUITools.SetActive(child.gameObject, !culled);
	}
}
