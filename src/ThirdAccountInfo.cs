/*
 * Routes server responses for third-account token requests, account linking and account restore to
 * the main-scene windows. Each handler checks the result code. It then either passes a callback to
 * whichever input window is in normal display, so the follow-up window opens after that window
 * hides, or it shows a dialog directly. Static fields carry an error code or restore data from a
 * handler to its later callback, so a handler must set them before handing over the callback.
 */
using System;
using com.golf.proto;
using UnityEngine;

public class ThirdAccountInfo
{
	/// <summary>
	/// Set by Handle_GetThirdTokenError and read later by ShowGetThirdTokenError when the input
	/// window invokes it.
	/// </summary>
	private static int getThirdTokenErrCode;

	private static int errLinkAccountCode;

	/// <summary>
	/// Restore result kept between SyncRestoreAccountResponse and the deferred
	/// ToRecoverAccountSucWindow call, together with the field below.
	/// </summary>
	private static CCUserAccount toRecoverActWindowUserAccount;

	private static CCSimpleUserData toRecoverActWindowSUserData;

	private static int recoverActErrCode;

	/// <summary>
	/// On ok, IsLink picks the bind path or the restore path. A third account already linked
	/// elsewhere opens the used-account window from the email or phone window, whichever is in
	/// normal display; if neither is, nothing happens. Every other result goes to the error path.
	/// </summary>
	public static void SyncGetThirdTokenResponse(CCGetThirdTokenResponse resp)
	{
		if (resp.Result == ResultCode.ok)
		{
			if (resp.IsLink)
			{
				ThirdAccountInfo.SyncBindThirdAccountGetTokenOK(resp);
			}
			else
			{
				ThirdAccountInfo.SyncRestoreAccountGetTokenOK(resp);
			}
		}
		else if (resp.Result == ResultCode.err_third_account_linked_to_another)
		{
			if (MainSceneWindowManager.instance.inputEmailWindow.IsInNormalDisplay())
			{
				MainSceneWindowManager.instance.inputEmailWindow.OnReceiveResp();
				MainSceneWindowManager.instance.inputEmailWindow.HideToShowAccountUsedWindow(resp.SUserData);
			}
			else if (MainSceneWindowManager.instance.inputPhoneNumberWindow.IsInNormalDisplay())
			{
				MainSceneWindowManager.instance.inputPhoneNumberWindow.OnReceiveResp();
				MainSceneWindowManager.instance.inputPhoneNumberWindow.HideToShowAccountUsedWindow(resp.SUserData);
			}
		}
		else
		{
			ThirdAccountInfo.Handle_GetThirdTokenError(resp.Result);
		}
	}

	/// <summary>
	/// Item.Type selects the window: 1 email, 2 phone. Type 0 and any other value do nothing. The
	/// true flag passed on is the only difference from SyncRestoreAccountGetTokenOK, which passes
	/// false.
	/// </summary>
	private static void SyncBindThirdAccountGetTokenOK(CCGetThirdTokenResponse resp)
	{
		Debug.LogError("SyncBindThirdAccountGetTokenOK");
		switch (resp.Item.Type)
		{
		case 0:
			break;
		case 1:
			if (MainSceneWindowManager.instance.inputEmailWindow.IsInNormalDisplay())
			{
				MainSceneWindowManager.instance.inputEmailWindow.OnReceiveResp();
				MainSceneWindowManager.instance.inputEmailWindow.HideToInputIdtyWindow(true, resp.Item);
			}
			break;
		case 2:
			if (MainSceneWindowManager.instance.inputPhoneNumberWindow.IsInNormalDisplay())
			{
				MainSceneWindowManager.instance.inputPhoneNumberWindow.OnReceiveResp();
				MainSceneWindowManager.instance.inputPhoneNumberWindow.HideToInputIdtyWindow(true, resp.Item);
			}
			break;
		}
	}

	private static void SyncRestoreAccountGetTokenOK(CCGetThirdTokenResponse resp)
	{
		Debug.LogError("SyncRestoreAccountGetTokenOK");
		switch (resp.Item.Type)
		{
		case 0:
			break;
		case 1:
			if (MainSceneWindowManager.instance.inputEmailWindow.IsInNormalDisplay())
			{
				MainSceneWindowManager.instance.inputEmailWindow.OnReceiveResp();
				MainSceneWindowManager.instance.inputEmailWindow.HideToInputIdtyWindow(false, resp.Item);
			}
			break;
		case 2:
			if (MainSceneWindowManager.instance.inputPhoneNumberWindow.IsInNormalDisplay())
			{
				MainSceneWindowManager.instance.inputPhoneNumberWindow.OnReceiveResp();
				MainSceneWindowManager.instance.inputPhoneNumberWindow.HideToInputIdtyWindow(false, resp.Item);
			}
			break;
		}
	}

	/// <summary>
	/// The two windows are checked separately, so each one in normal display receives the callback.
	/// The code is stored first because the callback reads it only after the window hides.
	/// </summary>
	public static void Handle_GetThirdTokenError(int resultCode)
	{
		if (MainSceneWindowManager.instance != null)
		{
			ThirdAccountInfo.getThirdTokenErrCode = resultCode;
			if (MainSceneWindowManager.instance.inputEmailWindow.IsInNormalDisplay())
			{
				MainSceneWindowManager.instance.inputEmailWindow.OnReceiveResp();
				MainSceneWindowManager.instance.inputEmailWindow.HideToShowErrorCode(new Action(ThirdAccountInfo.ShowGetThirdTokenError));
			}
			if (MainSceneWindowManager.instance.inputPhoneNumberWindow.IsInNormalDisplay())
			{
				MainSceneWindowManager.instance.inputPhoneNumberWindow.OnReceiveResp();
				MainSceneWindowManager.instance.inputPhoneNumberWindow.HideToShowErrorCode(new Action(ThirdAccountInfo.ShowGetThirdTokenError));
			}
		}
	}

	/// <summary>
	/// Title and button stay fixed and only the message varies. For example, a stored
	/// local_time_out gives error_timeout. Code 1 and any unlisted code fall back to
	/// err_get_idty_code, and the two third-account codes get their own keys through the nested
	/// switch.
	/// </summary>
	private static void ShowGetThirdTokenError()
	{
		string Title = I18NUtil.GetValue("get_idty_code_error_title");
		string Msg = I18NUtil.GetValue("err_get_idty_code");
		string Right = I18NUtil.GetValue("btn_try_again");
		switch (ThirdAccountInfo.getThirdTokenErrCode)
		{
		case 1:
			Msg = I18NUtil.GetValue("err_get_idty_code");
			break;
		case ResultCode.local_time_out:
			Msg = I18NUtil.GetValue("error_timeout");
			break;
		default:
			switch (ThirdAccountInfo.getThirdTokenErrCode)
			{
			case ResultCode.err_third_account:
				Msg = I18NUtil.GetValue("err_third_account");
				break;
			case ResultCode.err_third_account_invalid_type:
				Msg = I18NUtil.GetValue("err_third_account_invalid_type");
				break;
			default:
				Msg = I18NUtil.GetValue("err_get_idty_code");
				break;
			}
			break;
		}
		MainSceneWindowManager.instance.confirmWindow.Show(Title, Msg, Right, null, null);
	}

	/// <summary>
	/// On ok, this hides the waiting window, merges the returned account, saves, refreshes the bind
	/// menu and then shows a success message. Type 0 gets a direct dialog that leads to the rename
	/// window. Other types go through the identity-code window, and only if it is in normal
	/// display.
	/// </summary>
	public static void SyncLinkThirdAccountResp(CCLinkThirdAccountResponse resp)
	{
		if (resp.Result == ResultCode.ok)
		{
			BaseWindowManager.HideWaitingServerRespWindow((int)MessageCode.cs_link_third_account_resp);
			if (MainSceneWindowManager.instance != null)
			{
				PlayerData playerData = GameData.Instance().playerData;
				// The merge goes into the existing account object, so the guest check below sees
				// the updated binding state.
				playerData.account.Update_IdMustSame(resp.UserAccount);
				// The guest record is cleared only when the current account is the guest account
				// and now has at least one third account bound.
				if (playerData.account.id.Equals(playerData.guestAccount.id) && !playerData.account.IsNotBindAnyThirdAct())
				{
					playerData.guestAccount.ClearInfo();
				}
				// Saving after the guest clear keeps the persisted data consistent with both
				// changes.
				GameData.Instance().playerData.Save(PlayerData.prefsKey);
				MainSceneWindowManager.instance.bindAccountMenuWindow.UpdateInfo();
				if (resp.Item.Type == 0)
				{
					string Title = I18NUtil.GetValue("link_third_account_suc_title");
					string Msg = I18NUtil.GetValue("link_third_account_suc_content", resp.Item.Id);
					MainSceneWindowManager.instance.confirmWindow.Show(Title, Msg, null, new Action(ThirdAccountInfo.ToChangeUserNameWindow));
				}
				else if (MainSceneWindowManager.instance.inputIdtyCodeWindow.IsInNormalDisplay())
				{
					MainSceneWindowManager.instance.inputIdtyCodeWindow.OnReceiveResp();
					MainSceneWindowManager.instance.inputIdtyCodeWindow.HideToShowLinkAccountSuc(resp.Item);
				}
			}
			// The analytics event is sent even when the main-scene window manager is null, because
			// this switch sits outside that check.
			switch (resp.Item.Type)
			{
			case 0:
				FlurryUtil.Account_Data("link_facebook");
				break;
			case 1:
				FlurryUtil.Account_Data("link_email");
				break;
			case 2:
				FlurryUtil.Account_Data("link_phone");
				break;
			}
		}
		else
		{
			ThirdAccountInfo.Handle_LinkThirdAccountNotOK(resp.Result);
		}
	}

	/// <summary>
	/// The rename window opens only when at least one name change is available. It is prefilled
	/// with the Facebook profile name if one is loaded, otherwise with the current user name.
	/// </summary>
	private static void ToChangeUserNameWindow()
	{
		if (UserInfo.assetData.ChangeName.Num >= 1)
		{
			string name = UserInfo.baseData.Name;
			if (Platform.Instance().facebookUserItem != null)
			{
				name = Platform.Instance().facebookUserItem.name;
			}
			MainSceneWindowManager.instance.changeUserNameWindow.Show(name);
		}
	}

	/// <summary>
	/// The waiting window is hidden before the null check, so it closes even without a main-scene
	/// window manager.
	/// </summary>
	public static void Handle_LinkThirdAccountNotOK(int resultCode)
	{
		BaseWindowManager.HideWaitingServerRespWindow((int)MessageCode.cs_link_third_account_resp);
		if (MainSceneWindowManager.instance != null)
		{
			ThirdAccountInfo.errLinkAccountCode = resultCode;
			if (MainSceneWindowManager.instance.inputIdtyCodeWindow.IsInNormalDisplay())
			{
				MainSceneWindowManager.instance.inputIdtyCodeWindow.OnReceiveResp();
				MainSceneWindowManager.instance.inputIdtyCodeWindow.HideToShowLinkAccountError(new Action(ThirdAccountInfo.ToLinkAccountErrorWindow));
			}
			else
			{
				ThirdAccountInfo.ToLinkAccountErrorWindow();
			}
		}
	}

	/// <summary>
	/// Same mapping scheme as ShowGetThirdTokenError, with extra keys for an account that is
	/// already linked, a third account linked to another user and an invalid token. Unlisted codes
	/// use err_link_third_account.
	/// </summary>
	private static void ToLinkAccountErrorWindow()
	{
		string Title = I18NUtil.GetValue("link_third_account_error_title");
		string Msg = I18NUtil.GetValue("err_link_third_account");
		string Right = I18NUtil.GetValue("btn_try_again");
		switch (ThirdAccountInfo.errLinkAccountCode)
		{
		case 1:
			Msg = I18NUtil.GetValue("err_link_third_account");
			break;
		case ResultCode.err_cur_account_has_linked:
			Msg = I18NUtil.GetValue("err_cur_account_has_linked");
			break;
		case ResultCode.local_time_out:
			Msg = I18NUtil.GetValue("error_timeout");
			break;
		default:
			switch (ThirdAccountInfo.errLinkAccountCode)
			{
			case ResultCode.err_third_account:
				Msg = I18NUtil.GetValue("err_third_account");
				break;
			case ResultCode.err_third_account_linked_to_another:
				Msg = I18NUtil.GetValue("err_third_account_linked_to_another");
				break;
			case ResultCode.err_third_account_token_invalid:
				Msg = I18NUtil.GetValue("err_third_account_token_invalid");
				break;
			default:
				Msg = I18NUtil.GetValue("err_link_third_account");
				break;
			}
			break;
		}
		MainSceneWindowManager.instance.confirmWindow.Show(Title, Msg, Right, null, null);
	}

	/// <summary>
	/// Account and user data are stored before either branch, because ToRecoverAccountSucWindow
	/// reads them, possibly after the identity-code window has finished hiding.
	/// </summary>
	public static void SyncRestoreAccountResponse(CCRestoreAccountResponse resp)
	{
		if (resp.Result == ResultCode.ok)
		{
			BaseWindowManager.HideWaitingServerRespWindow((int)MessageCode.cs_restore_account_resp);
			if (MainSceneWindowManager.instance != null)
			{
				ThirdAccountInfo.toRecoverActWindowUserAccount = resp.UserAccount;
				ThirdAccountInfo.toRecoverActWindowSUserData = resp.SUserData;
				if (MainSceneWindowManager.instance.inputIdtyCodeWindow.IsInNormalDisplay())
				{
					MainSceneWindowManager.instance.inputIdtyCodeWindow.OnReceiveResp();
					MainSceneWindowManager.instance.inputIdtyCodeWindow.HideToShowRecoverAccountSucWindow(new Action(ThirdAccountInfo.ToRecoverAccountSucWindow));
				}
				else
				{
					ThirdAccountInfo.ToRecoverAccountSucWindow();
				}
			}
		}
		else
		{
			ThirdAccountInfo.Handle_RestoreAccountNotOK(resp.Result);
		}
	}

	private static void ToRecoverAccountSucWindow()
	{
		MainSceneWindowManager.instance.recoverAccountWindow.Show(ThirdAccountInfo.toRecoverActWindowUserAccount, ThirdAccountInfo.toRecoverActWindowSUserData);
	}

	/// <summary>
	/// Mirrors Handle_LinkThirdAccountNotOK: the code is stored, then the error dialog is shown
	/// either through the identity-code window's transition or immediately.
	/// </summary>
	public static void Handle_RestoreAccountNotOK(int resultCode)
	{
		BaseWindowManager.HideWaitingServerRespWindow((int)MessageCode.cs_restore_account_resp);
		if (MainSceneWindowManager.instance != null)
		{
			ThirdAccountInfo.recoverActErrCode = resultCode;
			if (MainSceneWindowManager.instance.inputIdtyCodeWindow.IsInNormalDisplay())
			{
				MainSceneWindowManager.instance.inputIdtyCodeWindow.OnReceiveResp();
				MainSceneWindowManager.instance.inputIdtyCodeWindow.HideToShowRecoverActErrorWindow(new Action(ThirdAccountInfo.ToRecoverActErrorWindow));
			}
			else
			{
				ThirdAccountInfo.ToRecoverActErrorWindow();
			}
		}
	}

	private static void ToRecoverActErrorWindow()
	{
		string Title = I18NUtil.GetValue("restore_account_error_title");
		// Every branch of the switch below replaces this value with a localized string, so this
		// initial text is never shown.
		string Msg = "err_restore_account";
		string Right = I18NUtil.GetValue("btn_try_again");
		// Code 1 and unlisted codes give err_restore_account, local_time_out gives error_timeout,
		// and the third-account and invalid-token codes map to their own keys.
		switch (ThirdAccountInfo.recoverActErrCode)
		{
		case 1:
			Msg = I18NUtil.GetValue("err_restore_account");
			break;
		case ResultCode.local_time_out:
			Msg = I18NUtil.GetValue("error_timeout");
			break;
		default:
			switch (ThirdAccountInfo.recoverActErrCode)
			{
			case ResultCode.err_third_account:
				Msg = I18NUtil.GetValue("err_third_account");
				break;
			case ResultCode.err_third_account_token_invalid:
				Msg = I18NUtil.GetValue("err_third_account_token_invalid");
				break;
			default:
				Msg = I18NUtil.GetValue("err_restore_account");
				break;
			}
			break;
		}
		MainSceneWindowManager.instance.confirmWindow.Show(Title, Msg, Right, null, null);
	}
}
