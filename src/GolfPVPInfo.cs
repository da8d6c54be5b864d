using com.golf.proto;

/// <summary>
/// The match room: its status, the striker's room data and the clock of the current round.
/// </summary>
public class GolfPVPInfo
{
	static CCVsModeRoomStatus roomStatus = CCVsModeRoomStatus.DefaultInstance;
	static CCRoomUserDataLocal strickerRoomUserData = new CCRoomUserDataLocal();
	static long roundBeginTime = -1;

	public static void SyncRoomStatus(CCVsModeRoomStatus status, CCRoomUserDataLocal stricker)
	{
		roomStatus = status;
		strickerRoomUserData = stricker;
		roundBeginTime = -1;
	}

	/// <summary>
	/// The round starts (or resumes) pastTime milliseconds after its beginning.
	/// </summary>
	public static void PrepareRound(long pastTime)
	{
		roundBeginTime = MyTimeUtil.CurrentTimeMillis() - pastTime;
	}

	public static bool IsRoundPrepared()
	{
		return roundBeginTime >= 0;
	}

	public static long GetPVPRoundPastTime()
	{
		return IsRoundPrepared() ? MyTimeUtil.CurrentTimeMillis() - roundBeginTime : 0;
	}

	public static CCVsModeRoomStatus GetRoomStatus()
	{
		return roomStatus;
	}

	public static CCRoomUserDataLocal GetStrickerRoomUserData()
	{
		return strickerRoomUserData;
	}

	/// <summary>
	/// A switch the server took makes the requested suit the current one.
	/// </summary>
	public static void SyncSelectClubSuitInGameResp(CCSelectClubSuitInGameRequest req, CCSelectClubSuitInGameResponse resp)
	{
		if (resp.Result == ResultCode.ok)
		{
			CCClubSuitInGameState state = strickerRoomUserData.clubSuitInGameState;
			CCClubSuitData data = state.ClubSuitData.ToBuilder().SetCurId(req.SuitId).Build();
			strickerRoomUserData.clubSuitInGameState = state.ToBuilder().SetClubSuitData(data).Build();
		}
	}
}
