using UnityEngine;

/// <summary>
/// Makes sure that the child closest to the center is always by that spot. This should be added on the scroll view itself.
/// </summary>

public class SimpleReCenterContent : MonoBehaviour
{
	// 修改成 一页就为 itemWidth ,其他的缩放都得 处理
	public int itemWidth;
	public float nextPageThreshold = 0f;

	GameObject mCenteredObject;

	void Start ()
	{
		// A left pivot keeps children, which are laid out from x = 0, inside the widget.
		GetComponent<UIWidget>().pivot = UIWidget.Pivot.Left; // 与之前版本有问题以来这个苟延残喘
		ResetChildPosition ();
	}

	void Update ()
	{
	}

	public void ResetChildPosition()
	{
		// With no children, ReCenter(0) would fail on GetChild, so layout stops here.
		if (transform.childCount == 0) 
		{
			Debug.LogError("SimpleReCenterContent child cnt == 0");
			return;
		}

		int newWidth = itemWidth * transform.childCount;
		UIWidget widget = GetComponent<UIWidget> ();
		widget.SetDimensions (newWidth, widget.height);

		float addValue = 0.0f;
		for (int i = 0; i < transform.childCount; i++) {
			Transform child = transform.GetChild (i);
			// Child i sits at its page centre, i * itemWidth + itemWidth / 2. A width of 200 gives
			// 100, 300 and 500. Integer division rounds odd widths down.
			child.transform.localPosition = new Vector3 (addValue + itemWidth / 2, 0, 0);
			addValue += itemWidth;
		}

		ReCenter (0, true);
	}

    public void OnPress(bool pressed)
    {
        if (!pressed)
        {
            ReCenter(false);
        }
        else
        {
            // Stops any running spring so dragging starts from the content's current place.
            SpringPosition sp = GetComponent<SpringPosition>();
            if (sp != null)
            {
                sp.enabled = false;
            }
        }
    }


    public void ReCenter(int index, bool instant)
    {
        Vector3 panelCenter = transform.parent.transform.position;
        // This is the panel position in this transform's space. Moving by its gap to the child's x
        // puts that child at the panel centre.
        Vector3 pickingPoint = transform.InverseTransformPoint(panelCenter);
		float center_pos = transform.GetChild(index).localPosition.x;
        Vector3 targetPos = transform.localPosition + new Vector3(pickingPoint.x - center_pos, 0, 0);

        if (instant)
        {
            gameObject.transform.localPosition = targetPos;
        }
        else
        {
            SpringPosition.Begin(this.gameObject, targetPos, 8f);
        }

		mCenteredObject = transform.GetChild(index).gameObject;
	}
	
    public void ReCenter(bool instant)
	{
		int center_index = GetCenterIndex ();
		// 按照 主要有决定权的旧方案进行处理,但是 是 改为左拉，右拉
		if (nextPageThreshold > 0f && UICamera.currentTouch != null && mCenteredObject != null && mCenteredObject.transform == transform.GetChild(center_index))
		{
			Vector2 totalDelta = UICamera.currentTouch.totalDelta;
			float dis = totalDelta.x;
			if (dis > nextPageThreshold) { // move to pre
				// move right  dis > 0
				if (center_index > 0) {
					center_index--;
				}
			}
			else if (dis < -nextPageThreshold) {
				// move left dis < 0 easy
				if (center_index < transform.childCount - 1) {
					center_index ++;
				}
			}
		}
		ReCenter(center_index, instant);
	}

	public int GetCenterIndex()
	{
        //We need to know where the panel is relative to this scroll view's local coordinates.
        //This is done by converting panel's world center (0,0) into the scroll view's local coordinates.
        //This works for every type of pivot instantly instead of having ugly if statements trying to cover all cases.
        Vector3 panelCenter = transform.parent.transform.position;
		
		//Then we transform that position from world to local space.
		//So that you know how far off from the center of the table the panel is.
		Vector3 pickingPoint = transform.InverseTransformPoint(panelCenter);
		
		float min = float.MaxValue;
		int ret = -1;
		for (int i = 0; i < transform.childCount; ++i) {
			float child_pos = transform.GetChild(i).localPosition.x;
			float dis = Mathf.Abs(child_pos - pickingPoint.x);
			if (dis < min) {
				min = dis;
				ret = i;
			}
		}
		// Stays -1 only with no children; index 0 is used instead.
		if (ret < 0) {
			ret = 0;
		}
		return ret;
		
	}
}
