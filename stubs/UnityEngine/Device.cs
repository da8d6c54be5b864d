// Stand-in for UnityEngine's Screen, SystemInfo and Ping: one fixed device.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return "Stand-in Device"; } }
        public static string operatingSystem { get { return "Android OS 7.0 / API-24 (stand-in)"; } }
        public static string processorType { get { return "ARMv7 VFPv3 NEON"; } }
        public static int systemMemorySize { get { return 2048; } }
        public static string graphicsDeviceName { get { return "Stand-in GPU"; } }
        public static string graphicsDeviceVersion { get { return "OpenGL ES 3.0"; } }
        public static int graphicsMemorySize { get { return 512; } }
    }

    // No ICMP here: the ping is done at once; the game's server is on this machine, so time is 0 ms.
    public sealed class Ping
    {
        public Ping(string address) { ip = address; }
        public string ip { get; private set; }
        public bool isDone { get { return true; } }
        public int time { get { return 0; } }
    }
}
