using UnityEngine;

/// <summary>
/// Drags a target along with the touch; Press and Drag are called by the object that received the touch.
/// </summary>
public class UIDragObjectEx : MonoBehaviour {
	public Transform target;
	// Which axes follow the touch (e.g. (1, 0, 0) for horizontal only).
	public Vector3 scale = new Vector3(1f, 0f, 0f);

	bool mPressed;

	public void Press(bool pressed) {
		mPressed = pressed;
	}

	public void Drag(Vector2 delta) {
		if (mPressed && target != null) {
			target.localPosition += Vector3.Scale(new Vector3(delta.x, delta.y, 0f), scale);
		}
	}
}
