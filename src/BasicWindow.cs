/*
 * Basic Window
 */

using UnityEngine;

/// <summary>
/// A separate show and hide base for windows whose transitions are NGUI UIPlayTween components
/// built at runtime, with an optional fading black background. Subclasses call the add...Action
/// methods to attach tweens to their content and background objects. Showing plays the content show
/// tween, whose onFinished calls onFinishAppearing; hiding plays the hide tween, whose onFinished
/// calls onFinishDisappearing. When no tween was added, the matching finish method runs at once.
/// getWindowTopCollideGo returns null here, so touch blocking does nothing unless a subclass
/// overrides it.
/// </summary>
public class BasicWindow :  MonoBehaviour
{
	protected delegate void Runnable();
	public enum WindowState {
		appearing = 0, 
		finish_appearing,
		disappearing,
		disappeared
	}

	/// <summary>
	/// Alpha the background fades up to, fades down from, and is snapped to when shown without a
	/// fade.
	/// </summary>
	private const float blackBgAlpha = 0.7f;

	/// <summary>
	/// Runs at the end of onFinishDisappearing and is cleared only by initBasicWindow.
	/// </summary>
	protected Runnable expectedRunnable;  //回调
	
	/// <summary>
	/// Without an initializer this is appearing, the enum's 0, until Start's InitForOnce sets
	/// disappeared; until then show calls do nothing and hide is accepted.
	/// </summary>
	protected WindowState windowState;
	
	/// <summary>
	/// Both stay null until addWindowContentShowAction and addWindowContentHideAction run, which
	/// switches show and hide to the immediate-finish path.
	/// </summary>
	private UIPlayTween windowContentShowPlayTween;
	private UIPlayTween windowContentHidePlayTween;
	
	private UIPlayTween blackBgShowPlayTween;
	private UIPlayTween blackBgHidePlayTween;
	
	private bool hasInitForOnce = false;

	// Use this for initialization
	public virtual void Start () {
		InitForOnce();
	}

	private void OnDestroy() {
		hasInitForOnce = false;
	}
	
	public void InitForOnce() {
		if (!hasInitForOnce) {
			setDisappeared();
		}
		hasInitForOnce = true;
	}
	
	/// <summary>
	/// Calls InitForOnce itself, so it works even before Start has run.
	/// </summary>
	public void initBasicWindow() {
		InitForOnce();
		expectedRunnable = null;
	}
	
	public virtual void ShowWithFullScreenBg() {
		if (windowState == WindowState.disappeared || windowState == WindowState.disappearing) {
			// Blocks touches while the content tween plays; onFinishAppearing lifts the block.
			setWindowTouchable(false);
            NGUIUtil.setVisible(gameObject, true);
			
			if(windowContentShowPlayTween != null) {
				windowContentShowPlayTween.Play(true);
			} else {
				onFinishAppearing();
			}
		}
	}
	
	/// <summary>
	/// Requires addBlackBgShowAction to have run and its target to carry a UISprite, since both are
	/// used without a null check. With isShowingBlackBg false, the alpha jumps straight to 0.7.
	/// </summary>
	public virtual void showWithBlackBackground(bool isShowingBlackBg) {
		if (windowState == WindowState.disappeared || windowState == WindowState.disappearing) {
			setWindowTouchable(false);
			NGUIUtil.setVisible(gameObject, true);
			
			if (windowContentShowPlayTween != null) {
				windowContentShowPlayTween.Play(true);
			} else {
				onFinishAppearing();
			}
			
			if (isShowingBlackBg) {
				blackBgShowPlayTween.Play(true);
			} else {
				blackBgShowPlayTween.tweenTarget.GetComponent<UISprite>().color = new Color(1, 1,  1, blackBgAlpha);
			}
		}
	}
	
	public virtual void hide(bool isHidingBlackBg) {
		if (windowState == WindowState.finish_appearing || windowState == WindowState.appearing) {
			setWindowTouchable(false);
			
			if(windowContentHidePlayTween != null) {
				windowContentHidePlayTween.Play(true);
			} else {
				onFinishDisappearing();
			}
			
			// The background tween has no finish handler, so the state follows the content tween
			// alone.
			if(isHidingBlackBg && blackBgHidePlayTween != null) {
				blackBgHidePlayTween.Play(true);
			}
		}
	}
	
	/// <summary>
	/// Inverted: true deactivates the blocking object, false activates it.
	/// </summary>
	public void setWindowTouchable(bool value){
		GameObject tgo = getWindowTopCollideGo();
		if (tgo != null) {
			if (value){
				NGUITools.SetActive(tgo, false);
			} else {
				NGUITools.SetActive(tgo, true);
			}
		}
	}
	
	/// <summary>
	/// Subclasses override this to supply the blocking object.
	/// </summary>
	public virtual GameObject getWindowTopCollideGo(){
		return null;
	}
	
	/// <summary>
	/// Alpha goes from 1 to 1, so nothing visibly changes; the 0.1 s tween only delays onFinished.
	/// Group 0 separates it from the group 1 hide tween on the same object.
	/// </summary>
	protected void addWindowContentShowAction(GameObject windowContent) {
		TweenAlpha ta = windowContent.AddComponent<TweenAlpha>();
		ta.style = UITweener.Style.Once;
		ta.from = 1.0f;
		ta.to = 1.0f;
		ta.duration = 0.1f;
		ta.tweenGroup = 0;
		ta.enabled = false;
		
		windowContentShowPlayTween = windowContent.AddComponent<UIPlayTween>();
		windowContentShowPlayTween.tweenTarget = windowContent;
		windowContentShowPlayTween.tweenGroup = 0;
		windowContentShowPlayTween.playDirection = AnimationOrTween.Direction.Forward;
		windowContentShowPlayTween.resetOnPlay = true;
		windowContentShowPlayTween.disableWhenFinished = AnimationOrTween.DisableCondition.DoNotDisable;
		windowContentShowPlayTween.ifDisabledOnPlay = AnimationOrTween.EnableCondition.EnableThenPlay;
		windowContentShowPlayTween.onFinished.Add(new EventDelegate(onFinishAppearing));
	}
	
	/// <summary>
	/// Same no-op alpha tween as the show action, in group 1 so the hide UIPlayTween plays only
	/// this one.
	/// </summary>
	protected void addWindowContentHideAction(GameObject windowContent) {
		TweenAlpha ta = windowContent.AddComponent<TweenAlpha>();
		ta.style = UITweener.Style.Once;
		ta.from = 1;
		ta.to = 1;
		ta.duration = 0.1f;
		ta.tweenGroup = 1;
		ta.enabled = false;
		
		windowContentHidePlayTween = windowContent.AddComponent<UIPlayTween>();
		windowContentHidePlayTween.tweenTarget = windowContent;
		windowContentHidePlayTween.tweenGroup = 1;
		windowContentHidePlayTween.playDirection = AnimationOrTween.Direction.Forward;
		windowContentHidePlayTween.resetOnPlay = true;
		windowContentHidePlayTween.disableWhenFinished = AnimationOrTween.DisableCondition.DoNotDisable;
		windowContentHidePlayTween.ifDisabledOnPlay = AnimationOrTween.EnableCondition.EnableThenPlay;
		windowContentHidePlayTween.onFinished.Add(new EventDelegate(onFinishDisappearing));
	}
	
	/// <summary>
	/// Fades alpha from 0.3 to 0.7 over 0.15 s and has no finish handler.
	/// </summary>
	protected void addBlackBgShowAction(GameObject blackBg) {
		TweenAlpha bta = blackBg.AddComponent<TweenAlpha>();
		bta.style = UITweener.Style.Once;
		bta.from = 0.3f;
		bta.to = blackBgAlpha;
		bta.duration = 0.15f;
		bta.tweenGroup = 0;
		bta.enabled = false;
		
		blackBgShowPlayTween = blackBg.AddComponent<UIPlayTween>();
		blackBgShowPlayTween.tweenTarget = blackBg;
		blackBgShowPlayTween.tweenGroup = 0;
		blackBgShowPlayTween.playDirection = AnimationOrTween.Direction.Forward;
		blackBgShowPlayTween.resetOnPlay = true;
		blackBgShowPlayTween.disableWhenFinished = AnimationOrTween.DisableCondition.DoNotDisable;
		blackBgShowPlayTween.ifDisabledOnPlay = AnimationOrTween.EnableCondition.EnableThenPlay;
	}

	/// <summary>
	/// Fades alpha from 0.7 to 0 over 0.15 s.
	/// </summary>
	protected void addBlackBgHideAction(GameObject blackBg) {
		TweenAlpha bta = blackBg.AddComponent<TweenAlpha>();
		bta.style = UITweener.Style.Once;
		bta.from = blackBgAlpha;
		bta.to = 0;
		bta.duration = 0.15f;
		bta.tweenGroup = 1;
		bta.enabled = false;
		
		blackBgHidePlayTween = blackBg.AddComponent<UIPlayTween>();
		blackBgHidePlayTween.tweenTarget = blackBg;
		blackBgHidePlayTween.tweenGroup = 1;
		blackBgHidePlayTween.playDirection = AnimationOrTween.Direction.Forward;
		blackBgHidePlayTween.resetOnPlay = true;
		blackBgHidePlayTween.disableWhenFinished = AnimationOrTween.DisableCondition.DoNotDisable;
		blackBgHidePlayTween.ifDisabledOnPlay = AnimationOrTween.EnableCondition.EnableThenPlay;
	}
	
	/// <summary>
	/// Unlike BaseWindow there is no state check, so a late finish sets finish_appearing even
	/// during a hide.
	/// </summary>
	protected virtual void onFinishAppearing() {
		windowState = WindowState.finish_appearing;
		setWindowTouchable(true);
	}
	
	/// <summary>
	/// The callback runs after the window is hidden and is not cleared here.
	/// </summary>
	protected virtual void onFinishDisappearing() {
		windowState = WindowState.disappeared;
		setWindowTouchable(false);
        NGUIUtil.setVisible(gameObject, false);
		if (expectedRunnable != null) {
			expectedRunnable();
		}
	}
	
	public void setDisappeared() {
		windowState = WindowState.disappeared;
        NGUIUtil.setVisible(gameObject, false);
	}
	
	public virtual void back() {
		
	}
}
