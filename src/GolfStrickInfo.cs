using com.golf.proto;

/// <summary>
/// The striker's operation now being played (a CC*Request), and the stroke of a replay or robot.
/// </summary>
public class GolfStrickInfo
{
	public enum OperationType { adjust_landing_point, change_view, adjust_strike, swing, putter, select_ball, select_club_suit, adjust_hit_point }

	static object operateReq;

	public static void InitWithRoundBegin()
	{
		operateReq = null;
	}

	public static void SetOperateReq(object req)
	{
		operateReq = req;
	}

	/// <summary>
	/// The replayed stroke becomes the operation to play; without stroke data there is none.
	/// </summary>
	public static void CalculateReplayOperateData(CCOperateData replayOperateData)
	{
		InitWithRoundBegin();
		if (replayOperateData.Strick.State == 0)
		{
			operateReq = replayOperateData.Strick.Strick;
		}
	}

	public static OperationType GetOperationType()
	{
		if (operateReq is CCChangeViewRequest) return OperationType.change_view;
		if (operateReq is CCAdjustStrickRequest) return OperationType.adjust_strike;
		if (operateReq is CCSelectBallRequest) return OperationType.select_ball;
		if (operateReq is CCSelectClubSuitInGameRequest) return OperationType.select_club_suit;
		if (operateReq is CCAdjustBallRequest) return OperationType.adjust_hit_point;
		CCStrickRequest strickReq = operateReq as CCStrickRequest;
		if (strickReq != null)
		{
			// Stroke type 0 is a swing, any other a putt.
			return strickReq.StrickData.Type == 0 ? OperationType.swing : OperationType.putter;
		}
		return OperationType.adjust_landing_point;
	}

	public static CCChangeViewRequest GetPVPChangeViewReq()
	{
		return operateReq as CCChangeViewRequest;
	}

	/// <summary>
	/// Type 0 enters the landing-point adjusting, which is seen from the sky.
	/// </summary>
	public static bool IsHitToSkyView(CCChangeViewRequest req)
	{
		return req.Type == 0;
	}

	public static int GetTouchType()
	{
		return ((CCAdjustStrickRequest)operateReq).Type;
	}
}
