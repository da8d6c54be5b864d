/*
 * Positions a landing-point marker with optional up and down flags. Show turns the object on and
 * moves the center. For each enabled side it places the arc point at the given world position,
 * pulls that point in to a fixed 500-unit local distance, and puts the original distance into a
 * uniform scale on the flag center. It then turns the arc toward the point and tilts it by the
 * camera angle. A final pass rescales the arc points against their flag scale. HideUpDown and
 * InitInvisible both only turn the whole object off.
 */
using UnityEngine;

public class LandingPointErrorItemSc : MonoBehaviour {
	
	public Transform centerTF;
	public Transform upFlagCenterTF;
	public Transform downFlagCenterTF;
	public Transform upArcPointTF;
	public Transform downArcPointTF;

	void Start () {
	}
	
	void Update () {
	}
	
	public void Show(Vector3 cameraForward, Vector3 centerP, bool isShowUp, Vector3 upP, bool isShowDown, Vector3 downP)
	{
		NGUITools.SetActive(this.gameObject, true);
		centerTF.position = centerP;
		// Unsigned angle between the camera direction and straight down; the clamp keeps the arc's
		// tilt between 0 and 70 degrees.
		float cameraForwardAngle = Vector3.Angle(cameraForward, Vector3.down); // 0 ~ 180
		cameraForwardAngle = Mathf.Clamp(cameraForwardAngle, 0f, 70f);
		if(isShowUp)
		{// 上面
			NGUITools.SetActive(upFlagCenterTF.gameObject, true);
			// Reset before positioning so the scale and rotation left by an earlier call do not
			// carry over into this one.
			upFlagCenterTF.localScale = Vector3.one;
			upFlagCenterTF.localEulerAngles = Vector3.zero;
			upArcPointTF.localScale = Vector3.one;
			upArcPointTF.position = upP;
			
			Vector3 upLocalP = upArcPointTF.transform.localPosition;
			// Example: a local position of (600, 800, 0) has length 1000, so the arc point moves
			// to (300, 400, 0) and the flag center gets scale 2.
			upArcPointTF.localPosition = upLocalP.normalized * 500f;
			float scaleRate = upLocalP.magnitude / 500f;
			upFlagCenterTF.localScale = new Vector3(scaleRate, scaleRate, scaleRate);
			// Vector3.Angle is unsigned (0 to 180), so it is negated for points on the +x side;
			// (600, 800, 0) gives 36.87, which becomes -36.87 about z.
			float angle = Vector3.Angle(Vector3.up, upLocalP);
			if(upLocalP.x > 0)
			{
				angle = -angle;
			}
			upArcPointTF.localEulerAngles = new Vector3(cameraForwardAngle, 0, angle);
		}
		else
		{
			NGUITools.SetActive(upFlagCenterTF.gameObject, false);
		}
		if(isShowDown)
		{// 下面
			NGUITools.SetActive(downFlagCenterTF.gameObject, true);
			downFlagCenterTF.localScale = Vector3.one;
			downFlagCenterTF.localEulerAngles = Vector3.zero;
			downArcPointTF.localScale = Vector3.one;
			downArcPointTF.position = downP;
			
			// Same steps as the up side, using the down point.
			Vector3 downLocalP = downArcPointTF.localPosition;
			downArcPointTF.localPosition = downLocalP.normalized * 500f;
			float scaleRate = downLocalP.magnitude / 500f;
			downFlagCenterTF.localScale = new Vector3(scaleRate, scaleRate, scaleRate);
			float angle = Vector3.Angle(Vector3.up, downLocalP);
			if(downLocalP.x > 0)
			{
				angle = -angle;
			}
			downArcPointTF.localEulerAngles = new Vector3(cameraForwardAngle, 0, angle);
		}
		else
		{
			NGUITools.SetActive(downFlagCenterTF.gameObject, false);
		}
		
		// 比较两边的大小，保持一直(不动的缩小后)
		if(isShowUp && isShowDown)
		{
			// The factor undoes flag scales outside 0.1 to 1: up scale 2 gives 0.5. The down check
			// runs only when the up scale is below 1, and a down scale of 0.05 gives 2. The same
			// factor goes to both arcs.
			float adjustScale = 1;
			if(upFlagCenterTF.transform.localScale.x >= 1)
			{
				adjustScale = 1 / upFlagCenterTF.transform.localScale.x;
			}
			else if(downFlagCenterTF.transform.localScale.x <= 0.1f)
			{
				adjustScale = 0.1f / downFlagCenterTF.transform.localScale.x;
			}
			upArcPointTF.transform.localScale = new Vector3(adjustScale, adjustScale, adjustScale);
			downArcPointTF.transform.localScale = new Vector3(adjustScale, adjustScale, adjustScale);
		}
		else if(isShowUp)
		{
			// One side alone: a scale of 2 gives 0.5, 0.05 gives 2, and anything between 0.1 and 1
			// keeps 1.
			float adjustScale = 1;
			float upScale = upFlagCenterTF.transform.localScale.x;
			if(upScale >= 1)
			{
				adjustScale = 1 / upScale;
			}
			else if(upScale <= 0.1f)
			{
				adjustScale = 0.1f / upScale;
			}
			upArcPointTF.transform.localScale = new Vector3(adjustScale, adjustScale, adjustScale);
		}
		else if(isShowDown)
		{
			float adjustScale = 1;
			float downScale = downFlagCenterTF.transform.localScale.x;
			if(downScale >= 1)
			{
				adjustScale = 1 / downScale;
			}
			else if(downScale <= 0.1f)
			{
				adjustScale = 0.1f / downScale;
			}
			downArcPointTF.transform.localScale = new Vector3(adjustScale, adjustScale, adjustScale);
		}
	}
	
	public void HideUpDown()
	{
		// Turns off the whole marker; the flag states stay as they are until the next Show sets
		// them.
		NGUITools.SetActive(this.gameObject, false);
	}
	
	public void InitInvisible()
	{
		NGUITools.SetActive(this.gameObject, false);
	}
}
