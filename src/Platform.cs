using UnityEngine;

/// <summary>
/// The game's platform layer over SDKBase. On this host no platform build overrides SDKBase, so
/// billing, ads and Facebook stay unavailable.
/// </summary>
public class Platform : SDKBase
{
    private static Platform instance;

    public static string country = "";

    public ThirdPlatformUserItem facebookUserItem;

    public static Platform Instance()
    {
        if (instance == null) {
            instance = new Platform();
            instance.Init();
            country = ((SDKBase)instance).GetCountry();
        }
        return instance;
    }

    public static string GetClientVersion()
    {
        return Application.version;
    }

    public static new string GetCountry()
    {
        Instance();
        return country;
    }
}
