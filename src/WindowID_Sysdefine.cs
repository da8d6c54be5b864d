// The codes the waiting overlay is closed with: each is the answer code of the request the window
// waits for.
public class WindowID_Sysdefine
{
	public const int WindowID_GameMainWindow = (int)MessageCode.cs_get_tournament_status_resp;
	public const int WindowID_TournamentFeeWindow = (int)MessageCode.cs_sign_up_tournament_resp;
	public const int WindowID_TnmtRankWindow = (int)MessageCode.cs_get_tournament_room_user_items_resp;
	public const int WindowID_TnmtResultRewardWindow = (int)MessageCode.cs_get_tournament_reward_resp;
}
