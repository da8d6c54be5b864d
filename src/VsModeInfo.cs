/*
 * Caches the latest vs-mode status and room status from the server in static fields shared across
 * the app, and answers queries over them. Each Sync method stores a response only when its Result
 * is ok. A status response also notifies the main window when that window exists and is in normal
 * display, and a failed one clears that window's waiting state instead. Clear drops both caches.
 * After that, the status lookups other than GetPlayerTotalPlayAmount rely on a status arriving
 * before they are called.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;


public class VsModeInfo {
    public static com.golf.proto.CCVsModeStatus vsModeStatus;
    public static com.golf.proto.CCGetVsModeRoomStatusResponse vsModeRoomStatusResp;

    public VsModeInfo() {
    }

    public static void Clear() {
        vsModeStatus = null;
        vsModeRoomStatusResp = null;
    }

    public static bool HasReceiveVsModeStatus() {
        if (vsModeStatus == null) {
            return false;
        }
        return true;
    }

    public static void SyncGetVsModeStatusResp(com.golf.proto.CCGetVsModeStatusResponse resp) {
        if (resp.Result == ResultCode.ok) {
            UpdateCCVsModeStatus(resp.Status);
            if (MainSceneWindowManager.instance != null && MainSceneWindowManager.instance.gameMainWindow.IsInNormalDisplay()) {
                MainSceneWindowManager.instance.gameMainWindow.OnReceiveVsModeStatusResp();
            }
        } else {
            Handle_VsModeStatusRespNotOk();
        }
    }

    public static void Handle_VsModeStatusRespNotOk() {
        if (MainSceneWindowManager.instance != null && MainSceneWindowManager.instance.gameMainWindow.IsInNormalDisplay()) {
            MainSceneWindowManager.instance.gameMainWindow.ClearWaitingVsModeStatusState();
        }        
    }

    public static void UpdateCCVsModeStatus(com.golf.proto.CCVsModeStatus pVsModeStatus) {
        vsModeStatus = pVsModeStatus;
    }

    public static int GetMaxUnlockVsModeId() {
        // Stays int.MinValue when no configured mode is unlocked.
        int maxId = int.MinValue;
        for (int i = 0; i < VsModeCfgData.idvd_ids.Length; i++) {
            int id = VsModeCfgData.idvd_ids[i];
            // Every id in VsModeCfgData.idvd_ids needs a matching state, because the result is
            // read without a null check.
            var vsModeState = GetVsModeState(id);
            if (vsModeState.Ulck) {
                if (id > maxId) {
                    maxId = id;
                }
            }
        }
        return maxId;
    }

    public static com.golf.proto.CCVsModeState GetVsModeState(int targetVsModeId) {
        for (int i = 0; i < vsModeStatus.MstatesList.Count; i++) {
            var mstate = vsModeStatus.MstatesList[i];
            if (mstate.ModeId == targetVsModeId) {
                return mstate;
            }
        }
        return null;
    }

    public static void SyncVsModeRoomStatusResp(com.golf.proto.CCGetVsModeRoomStatusResponse resp) {
        if (resp.Result == ResultCode.ok) {
            // A failed response leaves the previously stored room status in place.
            vsModeRoomStatusResp = resp;
        }
    }

    public static com.golf.proto.CCVsModeRoomStatus GetVsModeRoomStatus(int vsModeId) {
        if (vsModeRoomStatusResp == null) {
            return null;
        }
        for (int i = 0; i < vsModeRoomStatusResp.StatusList.Count; i++) {
            if (vsModeRoomStatusResp.StatusList[i].VsModeId == vsModeId) {
                return vsModeRoomStatusResp.StatusList[i];
            }
        }
        return null;
    }

    public static int GetPlayerTotalPlayAmount() {
        if (vsModeStatus == null) {
            return 0;
        }
        int sum = 0;
        for (int i = 0; i < vsModeStatus.MstatesList.Count; i++) {
            var vsModeState = vsModeStatus.MstatesList[i];
            // Sums AllCnt across every mode's state; for example, counts of 3 and 5 give 8.
            sum += vsModeState.AllCnt;
        }
        return sum;
    }
}
