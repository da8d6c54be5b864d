using UnityEngine;

/// <summary>
/// NGUI helpers shared by the windows.
/// </summary>
public class NGUIUtil {
	// Tint of a button that cannot be pressed.
	public static Color greyColor = new Color(0.5f, 0.5f, 0.5f, 1f);

	public static void setVisible(GameObject go, bool visible) {
		NGUITools.SetActive(go, visible);
	}

	// Puts an existing object under parent, at its origin, on the parent's layer.
	public static void InitAddChild(GameObject parent, GameObject child) {
		Transform t = child.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		NGUITools.SetLayer(child, parent.layer);
	}

	// Tells the widgets under tf that their parent changed (NGUI re-finds their panel).
	public static void NotifyParentHasChanged(Transform tf) {
		NGUITools.MarkParentAsChanged(tf.gameObject);
	}

	public static void SetBtnEnable(Collider btnCollider) {
		btnCollider.enabled = true;
	}

	public static void SetBtnDisable(Collider btnCollider) {
		btnCollider.enabled = false;
	}

	// Sizes the sprite to its pixel size in the atlas.
	public static void SnapSpriteSize(UISprite sprite) {
		UISpriteData sd = sprite.GetAtlasSprite();
		if (sd != null) {
			sprite.SetDimensions(sd.width, sd.height);
		}
	}

	public static void ReSizeIconWithMaxHeight(UISprite sprite, int maxHeight) {
		ReSizeIconWithMaxWidthAndHeight(sprite, int.MaxValue, maxHeight);
	}

	public static void ReSizeIconWithMaxWidth(UISprite sprite, int maxWidth) {
		ReSizeIconWithMaxWidthAndHeight(sprite, maxWidth, int.MaxValue);
	}

	// The sprite keeps its atlas aspect and grows or shrinks to the largest size within the limits.
	public static void ReSizeIconWithMaxWidthAndHeight(UISprite sprite, int maxWidth, int maxHeight) {
		UISpriteData sd = sprite.GetAtlasSprite();
		if (sd == null || sd.width == 0 || sd.height == 0) {
			return;
		}
		float scale = Mathf.Min((float)maxWidth / sd.width, (float)maxHeight / sd.height);
		sprite.SetDimensions(Mathf.RoundToInt(sd.width * scale), Mathf.RoundToInt(sd.height * scale));
	}
}
