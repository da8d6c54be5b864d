/*
 * Holds a plain field copy of one user replay, filled either from the protobuf message or from
 * another local item.
 */
using com.golf.proto;
using Google.ProtocolBuffers;
using UnityEngine;

public class CCUserReplayItemLocal
{
    public string UserId;

    public string CombId;

    public string Name;

    public long Time;

    public bool Faved;

    public CCUserReplayItemLocal(CCUserReplayItem ccUserReplayItem)
    {
        this.UserId = ccUserReplayItem.UserId;
        this.CombId = ccUserReplayItem.CombId;
        this.Name = ccUserReplayItem.Name;
        this.Time = ccUserReplayItem.Time;
        this.Faved = ccUserReplayItem.Faved;
    }

    /// <summary>
    /// Copies field by field, so the clone's Faved or Time can change without affecting the source.
    /// </summary>
    public CCUserReplayItemLocal(CCUserReplayItemLocal itemLocal)
    {
        this.UserId = itemLocal.UserId;
        this.CombId = itemLocal.CombId;
        this.Name = itemLocal.Name;
        this.Time = itemLocal.Time;
        this.Faved = itemLocal.Faved;
    }
}
