/*
 * Base Window
 *
 * @usage: parent class
 * @desc:  各窗体的基类
===================================================================
 *
 * 主要分成显示窗口，隐藏窗口两大部分
 *
 * @结论：用一个和窗体大小一样，zorder 比内容大于或等于的UI Sprite 作为挡住那些触碰的区域就可以了。
 *       【因为这个Sprite 和Button 可以交叠，而且UITool 会自动处理这个问题】
 *
 * @过程：载入prefab， 初始化变量， 进行显示窗口动作 ==>Show（）/Hide（）
 */

using UnityEngine;


/// <summary>
/// Tracks a window's show and hide lifecycle through a four-value state, keeps an overlay collider
/// object active to swallow touches during transitions, and registers the window with whichever
/// window-manager singleton is its direct parent. Subclasses call BaseShow, run their own animation
/// and then call OnFinishAppearing; to hide they call BaseHide, animate, then OnFinishDisappearing,
/// which deactivates the window, unregisters it and runs expectedRunnable. Start calls InitForOnce,
/// which puts a never-shown window into the disappeared state. Deactivation either disables the
/// GameObject or, when isUseSpecialDeactive is set, moves it far along local z from the position
/// captured in Awake.
/// </summary>
public class BaseWindow : MonoBehaviour {
	// Window 外面的透明 Collider
	public GameObject windowTopCollideGo;
	
	/// <summary>
	/// The states go appearing, finish_appearing, disappearing, disappeared; IsShowAble accepts the
	/// last two and IsHideAble the first two.
	/// </summary>
	public enum WindowState {
		appearing = 0, 
		finish_appearing,
		disappearing,
		disappeared
	}

	/// <summary>
	/// Runs at the end of OnFinishDisappearing and stays set until InitBaseWindow clears it;
	/// subclasses treat a non-null value as a hide already requested.
	/// </summary>
	protected System.Action expectedRunnable;  //回调
	/// <summary>
	/// While false, IsShowAble returns true whatever the state.
	/// </summary>
	protected bool hasInitForOnce;
	protected bool exists; // 代表物体还存在
	
	// 有些窗口是永久存在的，但不大显示，不需要每次都去Load prefab instance. 减少创建销毁带来的开销
	// 在这些窗口中，addtochild 之后，设置localposition=0; 默认情况下得整体隐藏. 
	// 显示时候就设置自己相应位置，相对于parent. 隐藏时候，直接到原位置
	private Vector3 originLp;
	/// <summary>
	/// Starts as disappeared, so a window that has not run Start still passes IsShowAble.
	/// </summary>
	protected WindowState windowState = WindowState.disappeared;
	/// <summary>
	/// When false, BaseShow skips manager registration, though RemoveFromWindowMgrList still runs
	/// on hide.
	/// </summary>
	protected bool ishandleBack = true;
	protected bool isUseSpecialDeactive = false; // 是否使用特殊的隐藏方法
	
	// Use this for initialization
	protected virtual void Awake() {
		exists = true;
		// Captured before anything moves the window; with originLp (0, 50, 0) the special hide
		// places it at (0, 50, 10000) and showing restores (0, 50, 0).
		originLp = transform.localPosition;
	}
	
	// 第一次显示调用的init
	public virtual void Start() {
			// If BaseShow already ran before Start, hasInitForOnce is true and the window just
			// shown is not hidden again.
			InitForOnce();
	} 
	
	private void OnDestroy() {
        exists = false;
		hasInitForOnce = false;
	}
	
	public void InitForOnce() {
		if (!hasInitForOnce) {
			SetDisappeared();
		}
		hasInitForOnce = true;
	}

	//initDlg
	public void InitBaseWindow() {
		// Clear this at the start of each show so the previous hide's callback cannot fire again
		// and the subclasses' null checks accept a new hide.
		expectedRunnable = null;
	}

	/// <summary>
	/// The value is inverted for the overlay: touchable true deactivates the blocker, false
	/// activates it so touches land on it instead of the content.
	/// </summary>
	public void SetWindowTouchable(bool value) {
		GameObject tgo = GetWindowTopCollideGo();
		if (tgo != null) {
			if (value) {
				NGUITools.SetActive(tgo, false);
			} else {
				NGUITools.SetActive(tgo, true);
			}
		}
	}
	
	public bool IsShowAble() {
		if (!hasInitForOnce
		    || windowState == WindowState.disappeared 
		    || windowState == WindowState.disappearing) {
			return true;
		}
		return false;
	}
	
	
	//用在从不显示到显示
	protected void BaseShow() {
		// Marking init here keeps a later Start from calling SetDisappeared on a window that is
		// already showing.
		hasInitForOnce = true;
		windowState = WindowState.appearing;
		SetActive_CheckSpecial(true);
		// Touches stay blocked until OnFinishAppearing lifts the overlay.
		SetWindowTouchable(false);
		// 如果在注册到回退监管列表中，则增加之
		if (ishandleBack){
			// Only the direct parent is compared, and only the first matching manager gets the
			// window; a window nested deeper is registered nowhere.
			if (IsChildOfGlobalWindowManager()){
				GlobalWindowManager.instance.AddToList(this);
			} else if (IsChildOfLoadingSceneWindowManager()){
				LoadingSceneWindowManager.instance.AddToList(this);
			} else if (IsChildOfMainSceneWindowManager()){
				MainSceneWindowManager.instance.AddToList(this);
			} else if(IsChildOfGameInWindowManager()){
				GameInWindowManager.instance.AddToList(this);
			}
		}
	}

	public bool IsChildOfGlobalWindowManager(){
        if (GlobalWindowManager.instance != null && transform.parent == GlobalWindowManager.instance.transform)
        {
			return true;	
		}
		return false;
	}
	
	public bool IsChildOfLoadingSceneWindowManager(){
        if (LoadingSceneWindowManager.instance != null && transform.parent == LoadingSceneWindowManager.instance.transform)
        {
			return true;	
		}
		return false;
	}
	
	public bool IsChildOfMainSceneWindowManager(){
        if (MainSceneWindowManager.instance != null && transform.parent == MainSceneWindowManager.instance.transform)
        {
			return true;	
		}
		return false;
	}
	
	public bool IsChildOfGameInWindowManager() {
        if (GameInWindowManager.instance != null && transform.parent == GameInWindowManager.instance.transform)
        {
			return true;	
		}
		return false;
	}

	public bool IsHideAble() {//继承判断是否Hide的基本条件
		if (windowState == WindowState.finish_appearing 
			|| windowState == WindowState.appearing) {
			return true;
		}
		return false;
	}
	
	protected void BaseHide() {
		// The window stays active here; the caller's hide animation must end in
		// OnFinishDisappearing to finish the hide.
		windowState = WindowState.disappearing;
		SetWindowTouchable(false);
	}	
	
	private GameObject GetWindowTopCollideGo() {
		return windowTopCollideGo;
	}

	protected virtual void OnFinishAppearing() {
		// The guard keeps a late show-finish from moving a window that has meanwhile started
		// hiding back to finish_appearing.
		if (windowState == WindowState.appearing) {
			windowState = WindowState.finish_appearing;
			SetWindowTouchable(true);
		}
	}
	
	/// <summary>
	/// The callback runs last, so it sees the window already disappeared, inactive and out of the
	/// manager list.
	/// </summary>
	protected virtual void OnFinishDisappearing() {
		windowState = WindowState.disappeared;
		SetWindowTouchable(false);
		RemoveFromWindowMgrList();
		SetActive_CheckSpecial(false);
		if (expectedRunnable != null) {
			expectedRunnable();
		}
	}
	
	protected void RemoveFromWindowMgrList() {
		if (IsChildOfGlobalWindowManager()) {
			GlobalWindowManager.instance.RemoveFromList(this);
		} else if (IsChildOfLoadingSceneWindowManager()) {
			LoadingSceneWindowManager.instance.RemoveFromList(this);
		} else if (IsChildOfMainSceneWindowManager()) {
			MainSceneWindowManager.instance.RemoveFromList(this);
		} else if (IsChildOfGameInWindowManager()) {
			GameInWindowManager.instance.RemoveFromList(this);
		}
	}
	
	/// <summary>
	/// Unlike OnFinishDisappearing, this neither unregisters the window nor runs the callback.
	/// </summary>
	public void SetDisappeared() {
		windowState = WindowState.disappeared;
		SetActive_CheckSpecial(false);
	}

	
	/// <summary>
	/// True for disappearing and disappeared, whereas IsUpdateable is false only for disappeared.
	/// </summary>
	public bool IsWindowNotNeedUpdate() {
		if (windowState == WindowState.appearing 
			|| windowState == WindowState.finish_appearing) {
			return false;
		}
		return true;
	}
	
	public virtual void Back() {
		
	}

	// 无效runnable 回调，用于标注
	public void NullExpectedRunnable() {
	}


	protected bool IsUpdateable() {
		if (windowState == WindowState.disappeared) {
			return false;
		}
		return true;
	}

	public bool IsWindowTouchable() {
		// Uses activeInHierarchy, so while the whole window is inactive the overlay counts as
		// inactive and this returns true.
		return !windowTopCollideGo.activeInHierarchy;
	}


	public bool IsFinishAppearing() {
		return windowState == WindowState.finish_appearing ? true : false;
	}


	public virtual void HideWithAction(System.Action action) {
	}
	
	/// <summary>
	/// Skips any animation and the callback, and leaves the overlay collider as it was.
	/// </summary>
	public virtual void ForceHide() {
		windowState = WindowState.disappeared;
		SetActive_CheckSpecial(false);
		RemoveFromWindowMgrList();
	}


	public bool IsInNormalDisplay() {
		if (exists 
			&& gameObject.activeInHierarchy
		    && (windowState == WindowState.finish_appearing
			|| windowState == WindowState.appearing)) {
               return true;
		}
		return false;
	}


	// 根据是否特殊隐藏，来显示或隐藏相应的GameObject
	private void SetActive_CheckSpecial(bool value) {
		// The special mode keeps the GameObject active and only shifts it 10000 units along local
		// z.
		if (isUseSpecialDeactive) {
			if (value) {
				transform.localPosition = originLp;
			} else {
				transform.localPosition = originLp + new Vector3 (0.0f, 0.0f, 10000.0f);
			}
		} else {
			NGUITools.SetActive (gameObject, value, false);
		}
	}
}
