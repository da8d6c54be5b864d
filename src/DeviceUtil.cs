using UnityEngine;

/// <summary>
/// The device's screen, read once at start.
/// </summary>
public class DeviceUtil
{
    public static int screenWidth;
    public static int screenHeight;

    public static void Init()
    {
        screenWidth = Screen.width;
        screenHeight = Screen.height;
    }
}
