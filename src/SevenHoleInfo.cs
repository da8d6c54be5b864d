/*
 * Caches the latest seven-hole reward status sent by the server and exposes it through static
 * accessors. Both response handlers replace the cache only when the result is ok. The reward
 * response also syncs user data and, when the main scene window manager exists, shows the box
 * window with the rewarded items. Until a status arrives the cache is null, which
 * HasSevenHoleRewardStatus reports as false.
 */
using com.golf.proto;
using UnityEngine;

public class SevenHoleInfo
{
    static CCSevenHoleRewardStatus sevenHoleRewardStatus;

    public static void SyncGetSevenHoleRewardStatusResponse(CCGetSevenHoleRewardStatusResponse resp)
    {
        if (resp.Result == ResultCode.ok)
        {
            UpdateSevenHoleRewardStatus(resp.Status);
        }
    }

    public static void SyncGetSevenHoleRewardResponse(CCGetSevenHoleRewardResponse resp)
    {
        // This runs before the result check, so the waiting window closes on failure as well.
        BaseWindowManager.HideWaitingServerRespWindow((int)MessageCode.cs_get_seven_hole_reward_resp);
        if (resp.Result == ResultCode.ok)
        {
            {
                UpdateSevenHoleRewardStatus(resp.Status);
                UserInfo.SyncCCUserData(resp.UserData);

                // When no manager instance exists, the status and user data are still stored, but
                // no box window is shown.
                if (MainSceneWindowManager.instance != null)
                {
                    MainSceneWindowManager.instance.openBoxWindow.Show(resp.RitemsList);
                }
            }
        }
    }

    public static void UpdateSevenHoleRewardStatus(CCSevenHoleRewardStatus pStatus)
    {
        // Stores the reference as given, so passing null clears the cache.
        sevenHoleRewardStatus = pStatus;
    }

    public static bool HasSevenHoleRewardStatus()
    {
        if (sevenHoleRewardStatus != null)
        {
            return true;
        }
        return false;
    }

    public static CCSevenHoleRewardStatus GetSevenHoleRewardStatus()
    {
        return sevenHoleRewardStatus;
    }
}
