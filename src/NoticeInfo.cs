/*
 * Routes a successful notice response to a global window chosen by the item's show type. Top
 * notices go to notifyWindow, icon notices go to notifySmallWindow, and bottom notices are not
 * shown.
 */
using UnityEngine;

/// notice 协议中的数据结构
public class NoticeInfo {

	public NoticeInfo(){
	}
	
	public static void SyncNoticeResp(com.golf.proto.CCNoticeResponse resp)
	{
		if (resp.Result == ClientConst.EC_SUCCESS)
		{
            UnityEngine.Debug.LogError("SyncNoticeResp ShowType = " + resp.Item.ShowType);
            UnityEngine.Debug.LogError("SyncNoticeResp DoneType = " + resp.Item.DoneType);
            UnityEngine.Debug.LogError("SyncNoticeResp EndTimeDoneType = " + resp.Item.EndTimeDoneType);
            // Notices that arrive before the global window manager exists are dropped, as are
            // failed responses and show types other than the three cases.
            if (GlobalWindowManager.instance!=null) {
				switch((EnumShowType) resp.Item.ShowType){
					case EnumShowType.SHOW_TOP:
						GlobalWindowManager.instance.notifyWindow.Show (resp.Item);
						break;
					case EnumShowType.SHOW_ICON:
						GlobalWindowManager.instance.notifySmallWindow.Show(resp.Item);	
						break;	
					case EnumShowType.SHOW_BOTTOM:
						//nothing
						break;	

				}
			}			
		}	
	}
}
