/// <summary>
/// Buffers ball-motion snapshots for a round, from PVP upload responses or from replay operate
/// data, and lets a per-frame consumer walk them by frame number. All state is static and shared:
/// the status list, a local frame counter, a read cursor into the list, and a pending stop-move
/// status with its flag. InitWithRoundBegin and CalculateReplayOperateData clear everything, while
/// StartSyncPvpBallStatus rewinds only the counter and cursor. A consumer advances the counter with
/// IncressFrameId, calls FindBallStatusIndex, and reads statuses only when it returns true.
/// </summary>
public class GolfMoveInfo
{
	private static BetterList<com.golf.proto.CCBallStatus> ballStatusList = new BetterList<com.golf.proto.CCBallStatus>();

	private static long ballStatusFrameId;

	private static int index;

	private static bool hasStopMoveRespToOperate;

	private static com.golf.proto.CCBallStatusEx ballStopMoveStatusEx;

	public static void InitWithRoundBegin()
	{
		GolfMoveInfo.ballStatusFrameId = 0L;
		GolfMoveInfo.index = 0;
		GolfMoveInfo.ballStatusList.Clear();
		GolfMoveInfo.hasStopMoveRespToOperate = false;
		GolfMoveInfo.ballStopMoveStatusEx = null;
	}

	public static void SyncPVPUploadBallStatusResponse(com.golf.proto.CCPVPUploadBallStatusResponse resp)
	{
		System.Collections.Generic.IList<com.golf.proto.CCBallStatus> ballStatusesList = resp.Request.BallStatusesList;
		for (int i = 0; i < ballStatusesList.Count; i++)
		{
			GolfMoveInfo.ballStatusList.Add(ballStatusesList[i]);
		}
	}

	public static void AddReplayBallStatus(System.Collections.Generic.IList<com.golf.proto.CCBallStatus> list)
	{
		for (int i = 0; i < list.Count; i++)
		{
			GolfMoveInfo.ballStatusList.Add(list[i]);
		}
		// Reads list[0], so the log is skipped for an empty replay list.
		if (list.Count > 0)
		{
			global::UnityEngine.Debug.LogError(string.Concat(new object[]
			{
				"count = ",
				list.Count,
				",  ",
				global::SendMsgHandle.GetFloatVector3(list[0].Position),
				" , ",
				global::SendMsgHandle.GetFloatVector3(list[list.Count - 1].Position)
			}));
		}
	}

	public static void SyncPVPBallStopMoveResponse(com.golf.proto.CCPVPBallStopMoveResponse resp)
	{
		// Overwrites any earlier stop status that was not yet read.
		GolfMoveInfo.hasStopMoveRespToOperate = true;
		GolfMoveInfo.ballStopMoveStatusEx = resp.Request.StatusEx;
	}

	public static void AddReplayBallStopMove(com.golf.proto.CCBallStatusEx stopMoveStatusEx)
	{
		GolfMoveInfo.hasStopMoveRespToOperate = true;
		GolfMoveInfo.ballStopMoveStatusEx = stopMoveStatusEx;
		global::UnityEngine.Debug.LogError("AddReplayBallStopMove = " + global::SendMsgHandle.GetFloatVector3(stopMoveStatusEx.Status.Position));
	}

	public static void StartSyncPvpBallStatus()
	{
		GolfMoveInfo.ballStatusFrameId = 0L;
		GolfMoveInfo.index = 0;
	}

	public static void IncressFrameId()
	{
		GolfMoveInfo.ballStatusFrameId += 1L;
	}

	public static long GetBallStatusFrameId()
	{
		return GolfMoveInfo.ballStatusFrameId;
	}

	public static bool FindBallStatusIndex()
	{
		bool result = false;
		// The search starts at the cursor, not at 0, so the cursor only moves forward. With frames
		// 3, 5, 8 and counter 4 it stops at index 1 (frame 5). When no frame qualifies it returns
		// false and the cursor stays put.
		for (int i = GolfMoveInfo.index; i < GolfMoveInfo.ballStatusList.size; i++)
		{
			if (GolfMoveInfo.ballStatusList[i].FrameId >= GolfMoveInfo.ballStatusFrameId)
			{
				GolfMoveInfo.index = i;
				result = true;
				break;
			}
		}
		return result;
	}

	public static com.golf.proto.CCBallStatus GetPVPBallStatus()
	{
		// Reads at the cursor without a bounds check, so call it only after FindBallStatusIndex
		// returned true.
		return GolfMoveInfo.ballStatusList[GolfMoveInfo.index];
	}

	public static bool IsSameFrameId()
	{
		// False means the found snapshot lies ahead of the counter, as with counter 4 and frame 5.
		return GolfMoveInfo.ballStatusFrameId == GolfMoveInfo.ballStatusList[GolfMoveInfo.index].FrameId;
	}

	public static bool HasPreBallStatus()
	{
		int num = GolfMoveInfo.index - 1;
		// At cursor 0 there is no earlier entry, so GetPreBallStatus must not be called.
		return num >= 0 && num < GolfMoveInfo.ballStatusList.size;
	}

	public static com.golf.proto.CCBallStatus GetPreBallStatus()
	{
		return GolfMoveInfo.ballStatusList[GolfMoveInfo.index - 1];
	}

	public static bool HasReceivePVPBallStopMoveResponse()
	{
		return GolfMoveInfo.hasStopMoveRespToOperate;
	}

	public static com.golf.proto.CCBallStatusEx GetPVPBallStopMoveStatus()
	{
		// Reading clears the flag, so HasReceivePVPBallStopMoveResponse is false afterwards,
		// though the status stays stored.
		GolfMoveInfo.hasStopMoveRespToOperate = false;
		return GolfMoveInfo.ballStopMoveStatusEx;
	}

	public static bool HasRemainedDataToOperate()
	{
		// An empty list gives false even with a stop status pending. Otherwise true while the
		// counter has not passed the last stored FrameId or a stop status is unread.
		return GolfMoveInfo.ballStatusList.size != 0 && (GolfMoveInfo.ballStatusFrameId <= GolfMoveInfo.ballStatusList[GolfMoveInfo.ballStatusList.size - 1].FrameId || GolfMoveInfo.hasStopMoveRespToOperate);
	}

	public static void CalculateReplayOperateData(com.golf.proto.CCOperateData replayOperateData)
	{
		// Resets first, so replay data replaces rather than appends; each part is loaded only when
		// its State is 0.
		GolfMoveInfo.InitWithRoundBegin();
		com.golf.proto.CCOperateDataBallMoves ballMoves = replayOperateData.BallMoves;
		if (ballMoves.State == 0)
		{
			GolfMoveInfo.AddReplayBallStatus(ballMoves.BallStatusesList);
		}
		com.golf.proto.CCOperateDataBallMoveStop ballMoveStop = replayOperateData.BallMoveStop;
		if (ballMoveStop.State == 0)
		{
			GolfMoveInfo.AddReplayBallStopMove(ballMoveStop.BallStatusEx);
		}
	}
}
