using com.golf.proto;

/// <summary>
/// The player's own data as the server last sent it; each update is also kept in PlayerData.
/// </summary>
public class UserInfo
{
    public static CCBaseData baseData = CCBaseData.DefaultInstance;
    public static CCAssetData assetData = CCAssetData.DefaultInstance;

    // A part the message leaves out stays as it was.
    public static void SyncCCUserData(CCUserData userData)
    {
        if (userData.HasBaseData)
        {
            SyncBaseData(userData.BaseData);
        }
        if (userData.HasAssetData)
        {
            assetData = userData.AssetData;
            GameData.Instance().playerData.user_data.Update(assetData);
        }
    }

    public static void SyncBaseData(CCBaseData data)
    {
        baseData = data;
        GameData.Instance().playerData.user_data.Update(data);
    }
}
