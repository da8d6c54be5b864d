/*
 * Drives a knockout-tournament panel that shows a countdown or status line and, in detail mode, a
 * pass or fail result plus the player's avatar. Callers choose a layout with SetSimpleContent or
 * SetDetailContent, then feed server time and a tournament state to the matching Update method.
 * The detail update first runs the simple one for the time text, then toggles the tip, result
 * label and pass sprites by state type and qualification. The time line is re-centred after every
 * text change, and the avatar node is created lazily the first time its parent is shown.
 */
using System;
using UnityEngine;
using com.golf.proto;

public class TnmtKnockoutRoundSc : MonoBehaviour {
	//type
	//0 单局总冠赛 - init
	//1 单局总冠赛 - signup
	//2 单局总冠赛 - round end
	//3 单局总冠赛 - end
	public UILabel tnmtTitleLabel;
	public Transform timeLeftTf;
	public UILabel timeLabel;
	public UILabel resultLabel;
	public UILabel tipLabel;
	public UISprite sucPassSprite;
	public UISprite failedPassSprite;
	public GameObject avatarNodeParent;
	private AvatarNodeSc avatarNodeSc;
	/// <summary>
	/// Holds content_simple (1) or content_detail (2), set by SetSimpleContent and
	/// SetDetailContent.
	/// </summary>
	private int contentState;//1 simple, 2 detail
	/// <summary>
	/// Extra width added to the label's printed width when centring, e.g. a 170-wide label gives
	/// 200 and an x of -100.
	/// </summary>
	public int timeExtWidth = 30;
	private Color sucPassColor = Color.green;
	private Color failedPassColor = Color.red;
	private Color noQualificationColor = Color.red;
	
	private int content_simple = 1;
	private int content_detail = 2;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Creates the avatar only once, then scales it uniformly to the parent widget's height, e.g.
	/// parent height 100 over a 200-high default texture gives scale 0.5.
	/// </summary>
	private void InitAvatar(){
		if(!avatarNodeSc){
			avatarNodeSc = AvatarMgr.Instance.GenAvatarNode(); 
			NGUIUtil.InitAddChild(avatarNodeParent, avatarNodeSc.gameObject);
			float scale = ((float)avatarNodeParent.GetComponent<UIWidget>().height) / avatarNodeSc.defaultAvatarTex.height;
			avatarNodeSc.gameObject.transform.localScale = new Vector3(scale,scale,scale);
		}
	}
	
	public void UpdateAvatar(){
		if(avatarNodeSc){
			avatarNodeSc.UpdateInfo(UserInfo.baseData,false);
		}
	}
	
	public void InitTexts(){
		if(tipLabel != null){
			tipLabel.text = I18NUtil.GetValue("tnmt_knockout_round_tips");
		}
		tnmtTitleLabel.text = I18NUtil.GetValue("tnmt_knockout");
	}
	
	
	/// <summary>
	/// Hides every detail-only element, skipping any reference left unassigned; SetDetailContent
	/// has no such checks, so detail mode needs all of them assigned.
	/// </summary>
	public void SetSimpleContent(){
		contentState = content_simple;
		if(avatarNodeParent != null){
			NGUITools.SetActive(avatarNodeParent,false);
		}
		if(resultLabel != null){
			NGUITools.SetActive(resultLabel.gameObject,false);
		}
		if(sucPassSprite != null){
			NGUITools.SetActive(sucPassSprite.gameObject, false);
		}
		if(failedPassSprite != null){
			NGUITools.SetActive(failedPassSprite.gameObject, false);
		}
		if(tipLabel != null){
			NGUITools.SetActive(tipLabel.gameObject, false);
		}
	}
	
	public void SetDetailContent(){
		contentState = content_detail;
		NGUITools.SetActive(avatarNodeParent,true);
		NGUITools.SetActive(resultLabel.gameObject,true);
		NGUITools.SetActive(sucPassSprite.gameObject, true);
		NGUITools.SetActive(failedPassSprite.gameObject, true);
		NGUITools.SetActive(tipLabel.gameObject, true);
	}
	
	public void SetRoundComplete(){
		timeLabel.text = I18NUtil.GetValue("tnmt_round_complete");
		AdjustTimeLabelToCenter();
	}
	
	/// <summary>
	/// Shifts the time container left by half of the label's printed width plus timeExtWidth.
	/// </summary>
	private void AdjustTimeLabelToCenter(){
		if(timeLeftTf != null){
			float newWidth = timeLabel.printedSize.x + timeExtWidth;
			Vector3 pos = timeLeftTf.localPosition;
			pos.x = -newWidth / 2.0f;
			timeLeftTf.localPosition = pos;
		}
	}
	
	/// <summary>
	/// Type 0 counts down to the sign-up state's start time from TournamentInfo, not to the given
	/// state's, clamped at zero; any other type leaves the text as it was but still re-centres.
	/// </summary>
	public void UpdateSimpleContentByTnmtState(long serverTime, CCTournamentState state){
		CCTournamentState signUpState = TournamentInfo.GetKnockoutTnmtState();
		TnmtTypeCfgData typeData = TnmtTypeCfgData.GetData( state.Type );
		switch(state.Type){
		case 0:
			long gap = signUpState.StartTime - serverTime;
			if(gap < 0){
				gap = 0;
			}
			timeLabel.text = I18NUtil.GetValue("tnmt_round_begin_in_pTime", StringUtil.GetTimeWithColonFormat(gap));
			break;
		case 1:
			// Play ends m_ReserveTime before EndTime; e.g. EndTime 1000 and reserve 60 give "round
			// ends in 40" at 900, "settlement ends in 30" at 970, and "round complete" from 1000.
			long gap1 = state.EndTime - typeData.m_ReserveTime;
			if( serverTime <= gap1 ){
				string t = StringUtil.GetTimeWithColonFormat(gap1 - serverTime).ToString();
				timeLabel.text = I18NUtil.GetValue("tnmt_round_end_in_pTime", t);
			} else {
				if( state.EndTime - serverTime> 0 ){
					timeLabel.text = I18NUtil.GetValue("tnmt_settlement_end_in_pTime", StringUtil.GetTimeWithColonFormat(state.EndTime - serverTime));
				} else {
					timeLabel.text = I18NUtil.GetValue("tnmt_round_complete");
				}
			}
			break;
		case 2:
			timeLabel.text = I18NUtil.GetValue("tnmt_round_complete");
			break;
		case 3:
			// Until the reserve window starts the round reads as complete; afterwards it counts
			// down to the next knockout start, clamped at zero.
			if( serverTime <= state.EndTime - typeData.m_ReserveTime){
				timeLabel.text = I18NUtil.GetValue("tnmt_round_complete");
			} else {
				long NowGap = TournamentInfo.GetNextKnockoutBeginTime() - serverTime;
				if(NowGap < 0){
					NowGap = 0;
				}
				timeLabel.text = I18NUtil.GetValue("tnmt_round_begin_in_pTime", StringUtil.GetTimeWithColonFormat(NowGap));
			}
			break;

		}
		AdjustTimeLabelToCenter();
	}
	
	public void UpdateDetailContentByTnmtState(long serverTime, CCTournamentState state){
		// Runs first so the time text is set before the visibility switches below override the
		// layout.
		UpdateSimpleContentByTnmtState(serverTime,state);
		CCTournamentState signUpState = TournamentInfo.GetKnockoutTnmtState();
	
		switch(state.Type){
			case 0:
				NGUITools.SetActive(tipLabel.gameObject,true);
				NGUITools.SetActive(resultLabel.gameObject,false);
				NGUITools.SetActive(sucPassSprite.gameObject, false);
				NGUITools.SetActive(failedPassSprite.gameObject, false);
				break;
			case 1:
				// Qualified players see the tip; others get the red no-qualification text with
				// both pass sprites hidden.
				if(TournamentInfo.IsPassQualification()){
					NGUITools.SetActive(tipLabel.gameObject,true);
					NGUITools.SetActive(resultLabel.gameObject,false);
					NGUITools.SetActive(sucPassSprite.gameObject, false);
					NGUITools.SetActive(failedPassSprite.gameObject, false);
				} else {
					NGUITools.SetActive(tipLabel.gameObject,false);
					NGUITools.SetActive(resultLabel.gameObject,true);
					resultLabel.text = I18NUtil.GetValue("tnmt_do_not_have_qualification");
					resultLabel.gameObject.GetComponent<UIWidget>().color = noQualificationColor;
					NGUITools.SetActive(sucPassSprite.gameObject, false);
					NGUITools.SetActive(failedPassSprite.gameObject, false);
				}
				break;
			case 2:
				NGUITools.SetActive(tipLabel.gameObject,false);
				if(TournamentInfo.IsPassKnockout()){
					NGUITools.SetActive(resultLabel.gameObject,true);
					resultLabel.text = I18NUtil.GetValue("tnmt_suc_pass");
					resultLabel.gameObject.GetComponent<UIWidget>().color = sucPassColor;
					NGUITools.SetActive(sucPassSprite.gameObject, true);
					NGUITools.SetActive(failedPassSprite.gameObject, false);
				} else {
					NGUITools.SetActive(resultLabel.gameObject,true);
					resultLabel.text = I18NUtil.GetValue("tnmt_failed_pass");
					resultLabel.gameObject.GetComponent<UIWidget>().color = failedPassColor;
					NGUITools.SetActive(sucPassSprite.gameObject, false);
					NGUITools.SetActive(failedPassSprite.gameObject, true);
				}
				break;
			case 3:
				// Same reserve-time split as type 3 in the simple update: before it the pass or
				// fail result shows, after it the panel returns to the tip-only layout.
				TnmtTypeCfgData typeData = TnmtTypeCfgData.GetData(3);
				if( serverTime <= state.EndTime - typeData.m_ReserveTime ){
					NGUITools.SetActive(tipLabel.gameObject,false);
					if(TournamentInfo.IsPassKnockout()){
						NGUITools.SetActive(resultLabel.gameObject,true);
						resultLabel.text = I18NUtil.GetValue("tnmt_suc_pass");
						resultLabel.gameObject.GetComponent<UIWidget>().color = sucPassColor;
						NGUITools.SetActive(sucPassSprite.gameObject, true);
						NGUITools.SetActive(failedPassSprite.gameObject, false);
					} else {
						NGUITools.SetActive(resultLabel.gameObject,true);
						resultLabel.text = I18NUtil.GetValue("tnmt_failed_pass");
						resultLabel.gameObject.GetComponent<UIWidget>().color = failedPassColor;
						NGUITools.SetActive(sucPassSprite.gameObject, false);
						NGUITools.SetActive(failedPassSprite.gameObject, true);
					}
				} else {
					NGUITools.SetActive(tipLabel.gameObject,true);
					NGUITools.SetActive(resultLabel.gameObject,false);
					NGUITools.SetActive(sucPassSprite.gameObject, false);
					NGUITools.SetActive(failedPassSprite.gameObject, false);
				}
				break;
		}
		
		// The avatar is shown only when a last sign-up state exists and its Type is 1.
		CCTournamentState lastSignUpState = TournamentInfo.GetLastSignUpTnmtState();
		if(lastSignUpState != null && lastSignUpState.Type == 1){
			NGUITools.SetActive(avatarNodeParent,true);
		} else {
			NGUITools.SetActive(avatarNodeParent,false);
		}
		// InitAvatar must run before UpdateAvatar, which does nothing while the avatar node has
		// not been created.
		if(avatarNodeParent.activeSelf){
			InitAvatar();
			UpdateAvatar();
		}
	}
}
