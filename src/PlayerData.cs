/*
 * Holds the player's saved account and profile data, with PlayerData grouping the logged-in
 * account, a separate guest account and the user profile under the prefsKey name. Account uses the
 * string "nil" to mean that a third-party field is unbound, and its bind checks compare against
 * that marker. Values written by Update and UpdateWithGuest therefore need the same convention.
 * UserData copies the server's base profile and saves the game data after each update.
 */
using System;

public class PlayerData:RWData
{
	public Account account;
	public UserData user_data;

	//	guest login
	public Account guestAccount;

	public PlayerData()
	{
		account = new Account ();
		user_data = new UserData ();
		guestAccount = new Account ();
	}

	static public readonly string prefsKey = "PlayerData";
}

public class Account{
	public string id;
	public string token;
	public string social_id;
	public string mail_addr;
	public string phone_no;

	public Account()
	{
		ClearInfo ();
	}

	public static string fb_pre = "fb_";

	/// <summary>
	/// id and token become empty strings, but the three third-party fields get the "nil" marker
	/// that IsFinishBind and IsNotBindAnyThirdAct test for.
	/// </summary>
	public void ClearInfo(){
		id = string.Empty;
		token = string.Empty;
		social_id = nil;
		mail_addr = nil;
		phone_no = nil;
	}

	/// <summary>
	/// Strips everything up to and including the first underscore, so "fb_123" gives "123". With no
	/// underscore, IndexOf returns -1 and the whole string is returned.
	/// </summary>
	public static string GetRealSocialId(string pSID){
		int underLineIdx = pSID.IndexOf ('_');
		return pSID.Substring (underLineIdx + 1);
	}

	public bool IsBindFB(){
		if (!IsFinishBind (social_id)) {
			return false;
		}
		// A bound social id matches only if it begins with fb_pre, the same prefix that IsSameFB
		// adds before comparing.
		if (!social_id.StartsWith (fb_pre)) {
			return false;
		}
		return true;
	}

	public bool IsBindMail(){
		if (IsFinishBind (mail_addr)) {
			return true;
		}
		return false;
	}

	public void Update(com.golf.proto.CCUserAccount account){
		id = account.Id;
		token = account.Token;
		social_id = account.ThirdAccount.SocialId;
		mail_addr = account.ThirdAccount.MailAddr;
		phone_no = account.ThirdAccount.PhoneNo;
	}

	//检查如果登录账号和服务器返回账号一致，则更新
	public void Update_IdMustSame(com.golf.proto.CCUserAccount userAccount){
		// Data for a different account id is ignored, so it never overwrites this account.
		if (userAccount.Id.Equals (id)) {
			Update (userAccount);	
		}
	}

	//使用guest账户信息更新
	public void UpdateWithGuest(){
		// Copies from the guestAccount held by the GameData instance, not from this object's own
		// fields.
		Account guestAccount = GameData.Instance ().playerData.guestAccount;
		id = guestAccount.id;
		token = guestAccount.token;
		social_id = guestAccount.social_id;
		mail_addr = guestAccount.mail_addr;
		phone_no = guestAccount.phone_no;
	}

	static string nil = "nil";
	//真是ID 不是nil
	public static bool IsFinishBind(string value)
	{
		if (!value.Equals(nil))
		{
			return true;
		}
		return false;
	}

	public bool IsNotBindAnyThirdAct(){
		if(!(social_id.Equals(nil))){ return false;}
		if(!(mail_addr.Equals(nil))){ return false;}
		if(!(phone_no.Equals(nil))){return false;}
		return true;
	}

	public bool IsSameFB(string fbId){
		if(social_id.Equals(fb_pre + fbId)){
			return true;
		}
		return false;
	}

	public bool IsSameEmail(string email){
		if (mail_addr.Equals(email))
		{
			return true;
		}
		return false;
	}

	public bool IsSamePhone(string regionCode, string phoneNo){
		// The stored number is compared with the region code and number joined with no separator,
		// so "86" and "1234" must match "861234".
		if (phone_no.Equals(regionCode + phoneNo))
		{
			return true;
		}
		return false;
	}
}
	

public class UserData{
	public string id;
	public string name;
	public long coin;
	public long gem;
	public int leagueLv;
	public long cup;
	public int avatar_id;
	public int AvatarFrameId;

	public UserData()
	{
		id = string.Empty;
		name = string.Empty;
		coin = 0;
		gem = 0;
	}

	public void Update(com.golf.proto.CCBaseData baseData){
		id = baseData.Id;
		name = baseData.Name;
		coin = baseData.Coin;
		gem = baseData.Gem;
		leagueLv = baseData.LeagueLv;
		cup = baseData.Cup;
		avatar_id = baseData.AvatarId;
	    AvatarFrameId = baseData.AvaFrameId;

        // Each profile update is saved immediately through GameData.
        GameData.Instance ().Save ();
	}

	public void Update(com.golf.proto.CCAssetData assetData){
		GameData.Instance ().Save ();
	}
}
