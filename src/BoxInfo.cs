/*
 * Handles the open-box response. Success syncs user data and then passes the received items to the
 * open-box window; any other result logs the code and reports an error to that window.
 */
using UnityEngine;

public class BoxInfo {
    public BoxInfo() { }

    public static void SyncOpenBoxResp(com.golf.proto.CCOpenBoxResponse resp) {
        if (resp.Result == ResultCode.ok) {
            UserInfo.SyncCCUserData(resp.UserData);

            // The window is skipped when no manager exists or the window is not in normal display.
            if (MainSceneWindowManager.instance != null &&
                MainSceneWindowManager.instance.openBoxWindow.IsInNormalDisplay()) {
                MainSceneWindowManager.instance.openBoxWindow.OnReceiveOpenBoxResp(resp.RitemsList);
            }

        } else {
            Handle_OnOpenBoxNotOK(resp.Result);
        }
    }

    public static void Handle_OnOpenBoxNotOK(int resultCode) {
        Debug.LogError("Handle_OnOpenBoxNotOK = " + resultCode);
        if (MainSceneWindowManager.instance != null &&
            MainSceneWindowManager.instance.openBoxWindow.IsInNormalDisplay()) {
            MainSceneWindowManager.instance.openBoxWindow.OnReceiveOpenBoxError();
        }
    }
}
