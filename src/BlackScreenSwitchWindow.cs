/*
 * 黑幕切换窗口
 *
 * @usage: 用于各种界面切换时使用
 *
 * @其他:当前背景渐变时间为：0.6秒
 *
 */
using UnityEngine;
using DG.Tweening;
/// <summary>
/// Fades a full-screen widget from alpha 0 to 1 over 0.6 seconds, runs the caller's action once the
/// screen is covered, then fades back out over 0.4 seconds and finishes the hide. Both tweens use
/// blackBgWidget as their DOTween id, so starting one kills the other.
/// </summary>
public class BlackScreenSwitchWindow : BaseWindow
{

	//初始背景颜色:透明
	public static Color blackBgStartColor = new Color(1.0f,1.0f,1.0f,0.0f);
	//最后背景颜色:黑色
	public static Color blackBgEndColor = new Color(1.0f,1.0f,1.0f,1.0f);

	public UIWidget blackBgWidget;
	private System.Action FinishShowAction;
	
	// Use this for initialization

	public override void Start ()  {
		base.Start();
	}

	public void Show(System.Action ToDoAction){			
		if (IsShowAble()) {
			BaseShow();
			FinishShowAction = ToDoAction;
			PlayWindowShowAnim();
		}
	}
	
	public void Hide(){
		if (IsHideAble()) {
			BaseHide();
			PlayWindowHideAnim();
		}
	}
	public void PlayWindowShowAnim()
	{
		// The alpha is reset to 0 so every show fades from fully transparent.
		blackBgWidget.color = blackBgStartColor;
		DOTween.Kill(blackBgWidget);
			DOTween.To(() => blackBgWidget.color, x => blackBgWidget.color = x, blackBgEndColor, 0.6f).
				SetEase(Ease.OutQuad).OnComplete(OnFinishShowAnim).SetId(blackBgWidget);
		
		
	}
	
	public void PlayWindowHideAnim()
	{
		DOTween.Kill(blackBgWidget);
		DOTween.To(() => blackBgWidget.color , x =>  blackBgWidget.color = x ,blackBgStartColor, 0.4f).
			SetEase(Ease.OutQuad).OnComplete(OnFinishHideAnim).SetId(blackBgWidget);
	}
	
	public void OnFinishShowAnim()
	{
		OnFinishAppearing();
		if(FinishShowAction!=null){
			FinishShowAction();
			// Cleared after one run so a later show without a new action runs nothing.
			FinishShowAction = null;
		}
		// Hide is accepted because OnFinishAppearing just set finish_appearing.
		Hide();
		
			
	}
	
	public void OnFinishHideAnim()
	{
		
		OnFinishDisappearing();
		
	}



	// Update is called once per frame
	void Update ()
	{
	
	}
	/// <summary>
	/// Left empty so the back key cannot interrupt a switch.
	/// </summary>
	public override void Back()
	{
			
	}
}
