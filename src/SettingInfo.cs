/*
 * Keeps one shared, static copy of the player's settings and tutorial flags. SyncSettingStatus
 * fills it from a server CCSettingStatus, and the static getters read from it. Marking the strike
 * or matching tutorial as finished sets the flag locally and then sends the whole local settings
 * object to the server through NetMgr's message handler.
 */
using com.golf.proto;

public class SettingInfo
{
    /// <summary>
    /// Shared by all calls. Until SyncSettingStatus runs, the tutorial flags read false and Sound
    /// and Notification read true.
    /// </summary>
    static CCSettingStatusLocal settingStatusLocal = new CCSettingStatusLocal();

    public static void SyncSettingStatus(CCSettingStatus settingStatus)
    {
        settingStatusLocal.Update(settingStatus);
    }

    /// <summary>
    /// 玩家是否完成了开局指法的教学
    /// </summary>
    public static bool IsFinishTutorialStrick()
    {
        return settingStatusLocal.TutorialStrick;
    }

    public static void SetFinishTutorialStrick()
    {
        settingStatusLocal.TutorialStrick = true;
        // The flag is set before the request, so the object that is sent already carries it as
        // true.
        SendUpdateSettingReq();
    }

    public static bool IsFinishTutorialMatching()
    {
        return settingStatusLocal.TutorialMatch;
    }

    public static void SetFinishTutorialMatching()
    {
        settingStatusLocal.TutorialMatch = true;
        SendUpdateSettingReq();
    }

    public static bool IsFinishTutorialOpenBox()
    {
        return settingStatusLocal.TutorialOpenBox;
    }

    public static void SetFinishTutorialOpenBox()
    {
        settingStatusLocal.TutorialOpenBox = true;
    }

    public static void SendUpdateSettingReq()
    {
        // Sends the entire local object, so any field changed locally goes with the request.
        NetMgr.Instance().SendMsgHandle.UpdateSettingRequest(settingStatusLocal);
    }

}

public class CCSettingStatusLocal
{
    public bool Sound = true;
    public bool Notification = true;
    public bool TutorialStrick;
    public bool TutorialMatch;
    public bool TutorialOpenBox;

    /// <summary>
    /// Overwrites all five fields with the server's values, which replaces any local change that
    /// has not been sent yet.
    /// </summary>
    public void Update(CCSettingStatus ccSettingStatus)
    {
        TutorialStrick = ccSettingStatus.TutorialStrick;
        TutorialMatch = ccSettingStatus.TutorialMatch;
        TutorialOpenBox = ccSettingStatus.TutorialOpenBox;
        Sound = ccSettingStatus.Sound;
        Notification = ccSettingStatus.Notification;
    }
}
