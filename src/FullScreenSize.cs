/*
 * At startup, sizes this widget to the full screen in UI-root units: height becomes activeHeight
 * and width keeps the screen aspect, so 1920×1080 with 640 gives 1138×640.
 */
using UnityEngine;

/** 由于原有版本手机可能比背景图宽度要短，所有需要将背景调大 */
public class FullScreenSize : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		UIRoot SceneUIRoot = GameObject.Find("2D_UIRoot").GetComponent<UIRoot>();
		if (SceneUIRoot != null)
		{
			float factorSUI2ScreenSize = (float)SceneUIRoot.activeHeight / Screen.height;
			int SUIMaxHeight = Mathf.CeilToInt(Screen.height * factorSUI2ScreenSize);
			int SUIMaxWidth = Mathf.CeilToInt(Screen.width * factorSUI2ScreenSize);
			this.GetComponent<UIWidget>().SetDimensions(SUIMaxWidth, SUIMaxHeight);
		}
		

	}
}
