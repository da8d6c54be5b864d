/*
 * Fills the final round block of the tournament screen. InitTexts sets the fixed labels;
 * SetSimpleContent hides the avatar, result and tip, and SetDetailContent shows them again.
 * UpdateSimpleContentByTnmtState writes a countdown or status into timeLabel by stage type, then
 * recenters the time group; UpdateDetailContentByTnmtState runs that first, then sets the
 * qualification result and the player's avatar, which is created once and kept in avatarNodeSc.
 */
using UnityEngine;
using com.golf.proto;

/// <summary>
/// Final (weekend) round block, the same shape as the qualifying and knockout blocks; its switch
/// reads the current state's Type.
/// </summary>
public class TnmtFinalRoundSc : MonoBehaviour {

	public UILabel tnmtTitleLabel;
	public Transform timeLeftTf;
	public UILabel timeLabel;
	public UILabel resultLabel;
	public UILabel tipLabel;
	public GameObject avatarNodeParent;
	private AvatarNodeSc avatarNodeSc;
	public int timeExtWidth = 30;
	private Color noQualificationColor = Color.red;

	public void InitTexts(){
		if(tipLabel != null){
			tipLabel.text = I18NUtil.GetValue("tnmt_final_round_tips");
		}
		tnmtTitleLabel.text = I18NUtil.GetValue("tnmt_final");
	}

	public void SetSimpleContent(){
		if(avatarNodeParent != null){
			NGUITools.SetActive(avatarNodeParent, false);
		}
		if(resultLabel != null){
			NGUITools.SetActive(resultLabel.gameObject, false);
		}
		if(tipLabel != null){
			NGUITools.SetActive(tipLabel.gameObject, false);
		}
	}

	public void SetDetailContent(){
		NGUITools.SetActive(avatarNodeParent, true);
		NGUITools.SetActive(resultLabel.gameObject, true);
		NGUITools.SetActive(tipLabel.gameObject, true);
	}

	public void SetRoundComplete(){
		timeLabel.text = I18NUtil.GetValue("tnmt_round_complete");
		AdjustTimeLabelToCenter();
	}

	private void AdjustTimeLabelToCenter(){
		if(timeLeftTf != null){
			Vector3 pos = timeLeftTf.localPosition;
			// Shifts the group left by half the label's printed width plus timeExtWidth: a 170
			// wide label with the default 30 puts x at -100, centering a 200 wide group.
			pos.x = -(timeLabel.printedSize.x + timeExtWidth) / 2.0f;
			timeLeftTf.localPosition = pos;
		}
	}

	public void UpdateSimpleContentByTnmtState(long serverTime, CCTournamentState state){
		TnmtTypeCfgData typeData = TnmtTypeCfgData.GetData(state.Type);
		// Types other than 0 to 3 leave the text as it was but still recenter it.
		switch(state.Type){
		case 0:
		case 1:
			// Before the final: counts down to its start.
			CCTournamentState finalState = TournamentInfo.GetFinalTnmtState();
			long gap = finalState == null ? 0 : finalState.StartTime - serverTime;
			timeLabel.text = I18NUtil.GetValue("tnmt_round_begin_in_pTime", StringUtil.GetTimeWithColonFormat(gap < 0 ? 0 : gap));
			break;
		case 2:
			// Play stops m_ReserveTime before EndTime, and the rest counts down as settlement:
			// with EndTime 10,000,000, reserve 600,000 and server time 9,500,000, the settlement
			// text gets 500,000.
			long roundEnd = state.EndTime - typeData.m_ReserveTime;
			if(serverTime <= roundEnd){
				timeLabel.text = I18NUtil.GetValue("tnmt_round_end_in_pTime", StringUtil.GetTimeWithColonFormat(roundEnd - serverTime));
			} else if(state.EndTime - serverTime > 0){
				timeLabel.text = I18NUtil.GetValue("tnmt_settlement_end_in_pTime", StringUtil.GetTimeWithColonFormat(state.EndTime - serverTime));
			} else {
				timeLabel.text = I18NUtil.GetValue("tnmt_round_complete");
			}
			break;
		case 3:
			// Until the reserve window starts the round reads as complete; inside it the label
			// counts to the next final, clamped at zero.
			if(serverTime <= state.EndTime - typeData.m_ReserveTime){
				timeLabel.text = I18NUtil.GetValue("tnmt_round_complete");
			} else {
				long nextGap = TournamentInfo.GetNextFinalBeginTime() - serverTime;
				timeLabel.text = I18NUtil.GetValue("tnmt_round_begin_in_pTime", StringUtil.GetTimeWithColonFormat(nextGap < 0 ? 0 : nextGap));
			}
			break;
		}
		AdjustTimeLabelToCenter();
	}

	public void UpdateDetailContentByTnmtState(long serverTime, CCTournamentState state){
		UpdateSimpleContentByTnmtState(serverTime, state);
		// Only knockout winners play the final; the others see that they have no place in it.
		bool noPlace = state.Type == 2 && !TournamentInfo.IsPassKnockout();
		NGUITools.SetActive(tipLabel.gameObject, !noPlace);
		NGUITools.SetActive(resultLabel.gameObject, noPlace);
		if(noPlace){
			resultLabel.text = I18NUtil.GetValue("tnmt_do_not_have_qualification");
			resultLabel.color = noQualificationColor;
		}

		CCTournamentState lastSignUpState = TournamentInfo.GetLastSignUpTnmtState();
		// The avatar shows only when the last signed-up stage has type 2.
		NGUITools.SetActive(avatarNodeParent, lastSignUpState != null && lastSignUpState.Type == 2);
		if(avatarNodeParent.activeSelf){
			// Unity's object test also treats a destroyed node as missing, so a new one is made.
			if(!avatarNodeSc){
				avatarNodeSc = AvatarMgr.Instance.GenAvatarNode();
				NGUIUtil.InitAddChild(avatarNodeParent, avatarNodeSc.gameObject);
				// Scales the node so its default texture height matches the parent widget: a 120
				// high widget and a 240 high texture give 0.5.
				float scale = avatarNodeParent.GetComponent<UIWidget>().height * 1.0f / avatarNodeSc.defaultAvatarTex.height;
				avatarNodeSc.gameObject.transform.localScale = new Vector3(scale, scale, scale);
			}
			avatarNodeSc.UpdateInfo(UserInfo.baseData, false);
		}
	}
}
