/*
 * Shows a fading guide hand that follows either a target transform plus local offset or a fixed
 * world position. It works in one of two modes. In scroll view mode, the hand sits under a node
 * inside a scroll view. On the next Update, that scroll view copies its pose, pivot, movement and
 * clipping from another scroll view, so the hand is clipped the same way. In simple mode, the hand
 * sits under a screen node on its own panel. LateUpdate moves the active node every frame, and
 * Show/Hide run a four-state alpha fade that also toggles the object.
 */
using UnityEngine;
using DG.Tweening;

public class GuideByNotForce : MonoBehaviour {

	//simple
	public UIPanel simpleModePanel;
	public Transform reAdapterScreenNodeTf;

	//scroll view
	public UIScrollView scrollView;
	public Transform adjustPosNodeTfInScrollView;

	public Transform handContainerTf;

	public UIWidget alphaAnimSprite;

	//anim
	private string appearingAnimId = "GuideByNotForce_appearingAnimId";
	private string disappearingAnimId = "GuideByNotForce_disappearingAnimId";

	private int uiState = 0; //0 none, 1 showAnim, 2 showAnimDone, 3 hideAnim

	private bool isScrollViewMode = false;
	private UIScrollView targetScrollViewInUpdate = null;

	private bool isUpdatePosByTargetTf = false;
	private Transform targetPosTf = null;
	private Vector3 targetOffset;
	private Vector3 targetWorldPos;

	// Use this for initialization
	void Awake () {
		// Starts inactive and fully transparent so the first Show fades in from zero alpha.
		InitSetToNoneStateOnAwake ();
	}

	// Use this for initialization
	void Start () {
		
	}

	void InitSetToNoneStateOnAwake()
	{
		uiState = 0;
		NGUITools.SetActive (gameObject, false);
		alphaAnimSprite.color = new Color (1f, 1f, 1f, 0f);
	}
	

	void Update()
	{
		CheckUpdateScrollViewOnUpdate ();		
	}


	void CheckUpdateScrollViewOnUpdate()
	{
		if (targetScrollViewInUpdate != null) {
			// The scroll view is moved under the target's parent so the local scale copied below
			// matches. Putting the old parent back with the parent setter keeps the world pose
			// just copied.
			Transform scrollViewTfOldParent = scrollView.transform.parent;
			scrollView.transform.parent = targetScrollViewInUpdate.transform.parent;
			scrollView.transform.position = targetScrollViewInUpdate.transform.position; 
			scrollView.transform.rotation = targetScrollViewInUpdate.transform.rotation; 
			scrollView.transform.localScale = targetScrollViewInUpdate.transform.localScale;

			scrollView.contentPivot = targetScrollViewInUpdate.contentPivot;
			scrollView.movement = targetScrollViewInUpdate.movement;

			UIPanel uiPanel = scrollView.GetComponent<UIPanel> (); 
			uiPanel.clipping = targetScrollViewInUpdate.panel.clipping;
			uiPanel.clipOffset =  targetScrollViewInUpdate.panel.clipOffset;
			uiPanel.baseClipRegion = targetScrollViewInUpdate.panel.baseClipRegion;
			uiPanel.clipSoftness = targetScrollViewInUpdate.panel.clipSoftness;

			scrollView.transform.parent = scrollViewTfOldParent;
			uiPanel.SetDirty ();

			// Copies the scale of the target's first child, when there is one, so the hand scales
			// like that child.
			if (targetScrollViewInUpdate.transform.childCount > 0) {
				adjustPosNodeTfInScrollView.localScale = targetScrollViewInUpdate.transform.GetChild (0).transform.localScale;
			}

			// Cleared so the copy runs once per SetScrollViewMode call.
			targetScrollViewInUpdate = null;
		}
	}

	public void SetScrollViewMode(UIScrollView targetScrollView)
	{
		isScrollViewMode = true;

		//later in update
		targetScrollViewInUpdate = targetScrollView;

		NGUITools.SetActive (scrollView.gameObject, true);

		//depth
		int targetDepth = targetScrollView.GetComponent<UIPanel> ().depth; 
		UIPanel uiPanel = scrollView.GetComponent<UIPanel> (); 
		// One above the target panel's depth so the hand draws over it.
		uiPanel.depth = targetDepth + 1;
		uiPanel.SetDirty ();

		// Local values are reset after reparenting so the hand sits exactly on the node that
		// LateUpdate moves.
		handContainerTf.parent = adjustPosNodeTfInScrollView;
		handContainerTf.localPosition = Vector3.zero;
		handContainerTf.localRotation = Quaternion.identity;
		handContainerTf.localScale = Vector3.one;

		NGUIUtil.NotifyParentHasChanged (handContainerTf);
	}		

	public void SetSimpleMode(int targetDepth)
	{
		isScrollViewMode = false;

		NGUITools.SetActive (scrollView.gameObject, false);

		simpleModePanel.depth = targetDepth + 1;
		simpleModePanel.SetDirty ();

		handContainerTf.parent = reAdapterScreenNodeTf;
		handContainerTf.localPosition = Vector3.zero;
		handContainerTf.localRotation = Quaternion.identity;
		handContainerTf.localScale = Vector3.one;

		NGUIUtil.NotifyParentHasChanged (handContainerTf);
	}		

	public void SetTargetPosTf(Transform targetPosTf, Vector3 targetOffset)
	{		
		// If the transform later becomes null, LateUpdate leaves the node where it was last
		// placed.
		isUpdatePosByTargetTf = true;
		this.targetPosTf = targetPosTf;
		this.targetOffset = targetOffset;
	}

	public void SetTargetPos(Vector3 uiWorldPos)
	{
		isUpdatePosByTargetTf = false;
		this.targetWorldPos = uiWorldPos;
	}

	#region update pos

	/// <summary>
	/// Runs after Update so that any target movement made this frame is followed.
	/// </summary>
	void LateUpdate()
	{		
		if (isScrollViewMode) {
			if (isUpdatePosByTargetTf) {
				//update pos by target tf
				if (targetPosTf != null) {			
					// The offset is in the target's local space, so an offset of (0,50,0) on an
					// unrotated, unscaled target places the hand 50 units above its pivot.
					Vector3 anchorTargetWorldPos = targetPosTf.TransformPoint (targetOffset);
					adjustPosNodeTfInScrollView.position = anchorTargetWorldPos;
				}
			} else {
				//update pos by world pos
				adjustPosNodeTfInScrollView.position = targetWorldPos;	
			}
		} else {
			if (isUpdatePosByTargetTf) {
				//update pos by target tf
				if (targetPosTf != null) {	
					Vector3 anchorTargetWorldPos = targetPosTf.TransformPoint (targetOffset);
					reAdapterScreenNodeTf.position = anchorTargetWorldPos;
				}
			} else {
				//update pos by world pos
				reAdapterScreenNodeTf.position = targetWorldPos;	
			}
		}
	}
		

	#endregion


	#region play anim

	public void Show()
	{
		// The hide tween is killed so its OnFinishHide cannot deactivate the object. The fade
		// starts from the current alpha, so calling Show midway through a hide resumes from
		// partial alpha.
		if(uiState == 0 || uiState == 3){
			uiState = 1;
			NGUITools.SetActive (gameObject, true);
			DOTween.Kill(disappearingAnimId);
			DOTween.ToAlpha (()=> alphaAnimSprite.color, x=> alphaAnimSprite.color = x, 1f, 0.3f).OnComplete(OnFinishShow).SetId(appearingAnimId);
		}
	}

	void OnFinishShow()
	{
		// Guards against a completion arriving after the state has already moved on.
		if (uiState == 1) {
			uiState = 2;
		}
	}


	public void Hide()
	{
		// Only valid from fading in or shown, and stops the fade-in so the two tweens do not
		// fight.
		if (uiState == 1 || uiState == 2) {
			uiState = 3;
			DOTween.Kill(appearingAnimId);
			DOTween.ToAlpha (()=> alphaAnimSprite.color, x=> alphaAnimSprite.color = x, 0f, 0.3f).OnComplete(OnFinishHide).SetId(disappearingAnimId);
		}
	}

	void OnFinishHide()
	{
		if (uiState == 3) {
			uiState = 0;
			NGUITools.SetActive (gameObject, false);
		}
	}

	public bool IsVisible()
	{
		// Fading in and fading out both count as visible.
		if (uiState != 0) {
			return true;
		}
		return false;
	}

	#endregion
}
