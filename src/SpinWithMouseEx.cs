using UnityEngine;

/// <summary>
/// Allows the mouse to rotate an object he script is attached to.
/// 这是嗅探版本（与NGUI结合）
/// </summary>
public class SpinWithMouseEx : MonoBehaviour
{
    public delegate void RotationChangeCallBack(Vector3 angle);
	/// <summary>
	/// Reference to an object this script should rotate. If it's null, the sprite's own transform will be used instead.
	/// </summary>
	public Transform target;

	/// <summary>
	/// How pixels dragged to rotate 360 degrees.
	/// </summary>
	public float speed = 1f;

	// Sprite's own transform cached
	Transform mTrans;
    /// <summary>
    /// Optional. It receives the new local Euler angles after every drag step.
    /// </summary>
    RotationChangeCallBack callBack;

	/// <summary>
	/// Get the sprite's transform directly.
	/// </summary>
	void Start()
	{
		mTrans = transform;
	}

	/// <summary>
	/// Rotate the transform by the amount dragged.
	/// </summary>

	void OnDrag (Vector2 delta)
	{
        // A drag that spins suppresses the click that would otherwise fire on release.
        UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;
        if (target != null)
        {
            // Turns about y by -0.5 * speed degrees per pixel. Multiplying on the left turns about
            // the parent's y axis. With speed 1, a 100 px drag to the right turns -50 degrees.
            target.localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * target.localRotation;
            if (callBack != null)
                callBack(target.localEulerAngles);
        }
        else
        {
            mTrans.localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * mTrans.localRotation;
            if (callBack != null)
                callBack(mTrans.localEulerAngles);
        }
	}

    public void SetCallBack(RotationChangeCallBack cb)
    {
        callBack = cb;
    }
}
