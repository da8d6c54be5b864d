// Stand-in for NGUI's UIDragScrollView: forwards presses and drags to its scroll view.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
	UIScrollView mScroll;

	public UIScrollView scrollView { get { return mScroll; } set { mScroll = value; } }

	void Start()
	{
		if (mScroll == null) mScroll = NGUITools.FindInParents<UIScrollView>(gameObject);
	}

	void OnPress(bool pressed)
	{
		if (mScroll != null && enabled) mScroll.Press(pressed);
	}

	void OnDrag(Vector2 delta)
	{
		if (mScroll != null && enabled) mScroll.Drag();
	}
}
