using UnityEngine;

/// <summary>
/// Base for NGUI windows: tracks appearing, shown, disappearing and hidden states and shows or
/// hides the GameObject to match.
/// </summary>
public class BaseVisibleSc :MonoBehaviour 
{
	public enum WindowState
	{
		appearing=0,
		finish_appearing=1,
		disappearing=2,
		disappeared=3
	}
	/// <summary>
	/// Runs after OnFinishDisappearing hides the window; skipped when null.
	/// </summary>
	protected System.Action expectedRunnable;
	protected WindowState windowState;
	protected bool hasInitForOnce;	// init, set false after destory.

	protected bool exists;			// for displaying check.
	protected virtual void Awake()
	{
		exists = true;
	}
	public virtual void Start()
	{
		InitForOnce ();	// for editing purpose in editor
	}
	
	private void OnDestroy()
	{
		exists = false;
		hasInitForOnce = false;
	}
	
	public void InitForOnce()
	{
		// Only the first call hides the window, so a window already shown by BaseShow is not
		// hidden again by Start.
		if (!hasInitForOnce)
		{
			SetDisappeared();
		}
		hasInitForOnce=true;
	}

	public bool IsShowAble()
	{
		// A window never initialised counts as showable, so Show may run before Start.
		if (!hasInitForOnce 
		    || windowState == WindowState.disappeared 
		    || windowState == WindowState.disappearing)
		{
			return true;
		}
		return false;
	}
	
	protected void BaseShow()
	{
		hasInitForOnce=true;
		windowState = WindowState.appearing;
		NGUIUtil.setVisible(this.gameObject, true);
	}
	public bool IsHideAble()
	{
		if (windowState == WindowState.finish_appearing 
		    || windowState == WindowState.appearing)
		{
			return true;
		}
		return false;
	}
	
	protected void BaseHide()
	{
		// Only sets the state; the object stays visible until OnFinishDisappearing runs.
		windowState = WindowState.disappearing;
	}
	/**for show prefab
	* After appearing prefab effect there are behind workers to do.
	* Can extends onFinishAppearing for more workers.
	*/
	protected virtual void OnFinishAppearing()
	{
		windowState = WindowState.finish_appearing;
	}
	/**for hide prefab,using tween alpha or scale effect...
	 */
	protected virtual void OnFinishDisappearing()
	{
		windowState = WindowState.disappeared;
		NGUIUtil.setVisible(this.gameObject, false);
		if (expectedRunnable != null)
						expectedRunnable ();
	}
	
	public void SetDisappeared() {
		windowState = WindowState.disappeared;
		NGUIUtil.setVisible(this.gameObject, false);
    }
	public void NullExpectedRunnable() {
	}
	public bool IsFinishAppearing()
	{
		return windowState == WindowState.finish_appearing ? true : false;
	}
	public void ForceHide() {
		windowState = WindowState.disappeared;
		// Deactivates with NGUITools directly and skips expectedRunnable, unlike
		// OnFinishDisappearing.
		NGUITools.SetActive(this.gameObject, false);
	}

	/// <summary>
	/// display to player or not.
	/// </summary>
	/// <returns>true/false</returns>
	public bool IsInNormalDisplay()
	{
		// Needs the object active in the hierarchy and the window appearing or fully shown.
		if(exists && gameObject.activeInHierarchy)
		{
			if(windowState == WindowState.finish_appearing || windowState == WindowState.appearing)
			{
				return true;
			}
		}
		return false;
	}
	
}
