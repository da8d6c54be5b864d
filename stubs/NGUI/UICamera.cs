// Stand-in for NGUI's UICamera: the current touch and event delivery (Notify); raycasts hit nothing.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ClickNotification { None, Always, BasedOnDelta }

	public class MouseOrTouch
	{
		public Vector2 delta;
		public Vector2 totalDelta;
		public GameObject pressed;
		public ClickNotification clickNotification = ClickNotification.Always;
	}

	public static MouseOrTouch currentTouch;

	public static bool IsPressed(GameObject go)
	{
		return currentTouch != null && go != null && currentTouch.pressed == go;
	}

	public static bool Raycast(Vector3 inPos, out RaycastHit hit)
	{
		hit = new RaycastHit();
		return false;
	}

	// Delivers an NGUI event the way the touch handling would: OnPress(bool), OnDrag(Vector2), OnClick...
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null || !go.activeInHierarchy) return;
		if (currentTouch == null) currentTouch = new MouseOrTouch();
		MouseOrTouch t = currentTouch;
		if (funcName == "OnPress")
		{
			if ((bool)obj)
			{
				t.pressed = go;
				t.delta = t.totalDelta = Vector2.zero;
				t.clickNotification = ClickNotification.Always;
			}
			else t.pressed = null;
		}
		else if (funcName == "OnDrag")
		{
			t.delta = (Vector2)obj;
			t.totalDelta += t.delta;
		}
		else if (funcName == "OnClick")
		{
			// A drag that cleared the notification swallows this touch's click.
			bool skip = t.clickNotification == ClickNotification.None;
			t.clickNotification = ClickNotification.Always;
			if (skip) return;
		}
		go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}
}
