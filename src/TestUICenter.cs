/*
 * Sets up a wrapped scroll list and, when an item is clicked, springs the panel so that item sits
 * at the panel centre, limited to a vertical range. Start hooks clicks on each wrap child,
 * initialises the wrap content, and derives minY from the panel's constraint offset and maxY from
 * item count and size. A click passes through CenterOn(GameObject) to CenterOn(Transform), which
 * takes the panel centre from its world corners. CenterOn(Transform, Vector3) then computes the
 * offset and starts SpringPanel.
 */
using UnityEngine;

/// <summary>
/// Test U ICenter.
/// </summary>
public class TestUICenter : MonoBehaviour
{	
	
	public UIScrollView uiScrollView;
	private UIScrollView mScrollView;
	public UIWrapContentEx wrapEx;
	private float maxY;
	private float minY;

	void Awake()
	{
		wrapEx.onInitializeItem = onInitializeItem;
	}



	void Start () 
	{

		for (int i = 0, imax = this.wrapEx.transform.childCount;i < imax;i++)
		{
			UIEventListener.Get(this.wrapEx.transform.GetChild(i).gameObject).onClick = CenterOn;
		}
	
		this.wrapEx.Init(-19, 0); //为了不从0开始


		mScrollView = uiScrollView;

		uiScrollView.ResetPosition();

		Bounds b = mScrollView.bounds;
		
		Vector3 constraint = mScrollView.panel.CalculateConstrainOffset(b.min, b.max);
		
		
		minY = Mathf.Round(constraint.y + mScrollView.transform.localPosition.y);
		
		
		// maxY is minY plus the content height minus the view height. For example, itemSize 100,
		// 20 items and panel height 600 give minY + 1400; a negative result is raised to minY
		// below.
		maxY = minY + wrapEx.itemSize * (wrapEx.maxIndex - wrapEx.minIndex + 1) - uiScrollView.panel.height;
		
		if (maxY < minY)
		{
			maxY = minY;
		}

		Debug.LogError(minY + "," + maxY);
	}

	public void onInitializeItem(GameObject go, int wrapIndex, int realIndex)
	{		
		go.GetComponent<AchievementItemSc>().titleLabel.text = wrapIndex + "_" + realIndex;
	}



	public void CenterOn(GameObject go)
	{
		Debug.LogError("CenterOn");
		CenterOn(go.transform);
	}

	public void Restrict()
	{
		uiScrollView.RestrictWithinBounds(true);
	}
	// Update is called once per frame
	void Update () 
	{
	}




	 void CenterOn(Transform target, Vector3 panelCenter)
	    {
		Debug.LogError("CenterOn " + target.GetComponent<AchievementItemSc>().titleLabel.text);
	        if (target != null && mScrollView != null && mScrollView.panel != null)
	        {
	            Transform sv = mScrollView.panel.cachedTransform;
	            Vector3 worldPos = sv.InverseTransformPoint(target.position);
	            Vector3 of = worldPos - sv.InverseTransformPoint(panelCenter);
	
	
	            if (!mScrollView.canMoveHorizontally) of.x = 0f;
	            if (!mScrollView.canMoveVertically) of.y = 0f;
	            of.z = 0f;
	
	            Vector3 targetPos = sv.localPosition - of;
	
	            // Clamping to [minY, maxY] keeps the spring target inside the range computed in
	            // Start.
	            if (targetPos.y > maxY)
				{
					targetPos.y = maxY;
				}
				else if (targetPos.y < minY)
				{
					targetPos.y = minY;
				}

	            SpringPanel.Begin(mScrollView.panel.cachedGameObject, targetPos, 8f);
	
	           
	        }
	    }

	 public void  CenterOn(Transform target)
	{
		if (mScrollView != null && mScrollView.panel != null)
		{
			Vector3[] corners = mScrollView.panel.worldCorners;
			Vector3 vector = (corners[2] + corners[0]) * 0.5f;
			this.CenterOn(target, vector);
		}
	}
}
