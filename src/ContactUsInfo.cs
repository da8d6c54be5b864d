/*
 * Shows contact-us dialogs for the support request's timeout and its response, and each path first
 * hides the waiting window for the request. A successful response shows a confirmation whose two
 * callbacks close the contact-us window, then records and flushes the last contact time. A failed
 * response or a timeout shows the error dialog instead.
 */
using UnityEngine;

public class ContactUsInfo {
    public ContactUsInfo() { }

    /// <summary>
    /// The caller passes the message code whose waiting window is to be hidden.
    /// </summary>
    public static void HandleTimeOut_SupportReq( int msgCode ) {

        BaseWindowManager.HideWaitingServerRespWindow(msgCode);
        ConfirmWindowEx confirmWindow = MainSceneWindowManager.instance.confirmWindowEx;

        string confirmWindowTitle = I18NUtil.GetValue("confirm_window_title_contact_us");
        string confirmWindowContent = I18NUtil.GetValue("confirm_window_content_contact_us_error");
        confirmWindow.Show(confirmWindowTitle, confirmWindowContent, null, null, null, null);
    }

    public static void SyncSupportResp(com.golf.proto.CCSupportResponse resp) {

        BaseWindowManager.HideWaitingServerRespWindow((int)MessageCode.cs_support_req);

        if(resp.Result==ResultCode.ok){
            
            if (MainSceneWindowManager.instance != null) {
                ConfirmWindowEx confirmWindow = MainSceneWindowManager.instance.confirmWindowEx;

                string confirmWindowTitle = I18NUtil.GetValue("confirm_window_title_contact_us");
                string confirmWindowContent = I18NUtil.GetValue("confirm_window_content_contact_us_ok");
                confirmWindow.Show(confirmWindowTitle, confirmWindowContent, HideContactUsWindow, null, HideContactUsWindow, null);

                // The contact time is updated only on success, then flushed so that it is written
                // at once.
                GameData.Instance().settingData.UpdateLastContactUsTime();
                GameData.Instance().settingData.SaveWithFlush();
            }

        }else{
        	if (MainSceneWindowManager.instance != null) {
            	ConfirmWindowEx confirmWindow = MainSceneWindowManager.instance.confirmWindowEx;
            
            	string confirmWindowTitle = I18NUtil.GetValue("confirm_window_title_contact_us");
            	string confirmWindowContent = I18NUtil.GetValue("confirm_window_content_contact_us_error");
            	confirmWindow.Show(confirmWindowTitle, confirmWindowContent, null, null, null, null);
        	}
        }
    }

    private static void HideContactUsWindow() {
        if (MainSceneWindowManager.instance != null) {
            // Runs from the success dialog's callbacks and does nothing when no manager instance
            // exists.
            MainSceneWindowManager.instance.contactUsWindow.JustHide();
        }
    }
}
