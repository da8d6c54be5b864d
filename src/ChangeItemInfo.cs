/*
 * Turns the server's change-item response into dialogs, and both paths first hide the waiting
 * window for that request. On success it syncs user data and caches localized success texts in
 * static fields. For a name change, the rename window hides and then calls
 * ToChangeSucConfirmWindow, which reads those fields. Failures show a retry dialog whose text
 * depends on the error code.
 */
using UnityEngine;

public class ChangeItemInfo {
    public ChangeItemInfo() { }

    /// <summary>
    /// These are set by SyncChangeItemResponse and read later by ToChangeSucConfirmWindow, so that
    /// callback shows whatever the last successful response stored.
    /// </summary>
    private static string changeSucTitleText = string.Empty;
    private static string changeSucContentText = string.Empty;
    private static string changeSucBtnText = string.Empty;

    public static void SyncChangeItemResponse(com.golf.proto.CCChangeItemResponse resp) {
        if (resp.Result == ResultCode.ok) {
            BaseWindowManager.HideWaitingServerRespWindow((int) MessageCode.cs_change_item_req);
            UserInfo.SyncCCUserData(resp.UserData);

            if (MainSceneWindowManager.instance != null) {
                changeSucTitleText = I18NUtil.GetValue("change_suc_title");
                changeSucContentText = I18NUtil.GetValue("change_suc_common_content");
                changeSucBtnText = I18NUtil.GetValue("ok_btn");

                // Only a name change leads to a dialog; other item ids keep the common texts but
                // show nothing.
                switch (resp.ItemId)
                {
                    case ItemId.change_item_name:
                        // The new name from resp.Value fills the PName placeholder of the success
                        // text.
                        changeSucContentText = I18NUtil.GetValue("change_name_suc_PName", resp.Value);
                        MainSceneWindowManager.instance.changeUserNameWindow.HideToChangeSucWindow(ToChangeSucConfirmWindow);
                        break;
                    default:
                        break;
                }
            }
            
        } else {
            Handle_ChangeItemNotOK(resp.Result);
        }
    }

    private static void ToChangeSucConfirmWindow() {
        // FreeBonusInfo.CheckToBindFreeBBonusOpenBoxWindow is handed to the dialog as its last
        // callback, tying the free-bonus box check to this success dialog.
        MainSceneWindowManager.instance.confirmWindow.Show(changeSucTitleText, changeSucContentText, changeSucBtnText,
                                                            null, FreeBonusInfo.CheckToBindFreeBBonusOpenBoxWindow);
    }

    public static void Handle_ChangeItemNotOK(int resultCode) {
        BaseWindowManager.HideWaitingServerRespWindow((int)MessageCode.cs_change_item_req);
        if (MainSceneWindowManager.instance != null) {
            string titleText = I18NUtil.GetValue("change_fail_ttile");
            string contentText = I18NUtil.GetValue("change_fail_common_content");
            string tryBtnText = I18NUtil.GetValue("btn_try_again");
            switch (resultCode)
            {
                case Error.error_timeout:
                    contentText = I18NUtil.GetValue("error_timeout");
                    break;
                case Error.unsupported_param:
                    contentText = I18NUtil.GetValue("change_name_fail_no_item");
                    break;
                case Error.change_name_too_lenth:
                    // The allowed maximum from ChangeUserNameWindow.name_max_length fills the Plen
                    // placeholder.
                    contentText = I18NUtil.GetValue("change_name_fail_too_length_Plen", ChangeUserNameWindow.name_max_length);
                    break;
                // Codes not listed keep the common failure text.
                default:
                    break;
            }
            MainSceneWindowManager.instance.confirmWindow.Show(titleText, contentText, tryBtnText, null, null);
        }
    }
}
