/*
 * Routes presses and drags on a background to three controls. A press goes to all of them. A drag
 * locks to one direction on its first movement, then goes either to the horizontal drag object or
 * to the vertical scroll view.
 */
using UnityEngine;


// 每个Panel 脚本挂在BackGround 上,处理拖动
// SimpleRecenter 挂在一个panel中只有child位置会变的ScrollView上，与uiscroll竞争
public class ScrollViewAndDragObject : MonoBehaviour
{
    private const int drag_none = 0;
    private const int drag_hor = 1;
    private const int drag_ver = 2;
    public UIDragObjectEx uiDragObjectEx;
	public SimpleReCenterContent simpleRecenterContent;
    public UIScrollView verScrollView;
    private int dragType = drag_none;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnPress(bool pressed)
    {
        // Events are ignored while this object is inactive.
        if (NGUITools.GetActive(this))
        {
            uiDragObjectEx.Press(pressed);
            simpleRecenterContent.OnPress(pressed);
            verScrollView.Press(pressed);
            // Resetting here makes each new press choose its drag direction again.
            dragType = drag_none;
        }
        
    }

    void OnDrag(Vector2 delta)
    {
        if (NGUITools.GetActive(this))
        {
            if (dragType == drag_none)
            {
                // Ties count as vertical, so a first delta of (3, 3) or (0, 0) locks vertical
                // dragging.
                if (Mathf.Abs(delta.x) > Mathf.Abs(delta.y))
                {
                    dragType = drag_hor;
                }
                else
                {
                    dragType = drag_ver;
                }
            }

            if (dragType == drag_hor)
            {
                uiDragObjectEx.Drag(delta);
            }
            else if (dragType == drag_ver)
            {
                // The vertical view receives no delta here, only the drag call.
                verScrollView.Drag();
            }
        }


    }
}
