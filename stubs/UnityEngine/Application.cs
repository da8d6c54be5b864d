// Stand-in for UnityEngine's Application: data path, platform, LoadLevel through EngineLoop.SceneLoader, Quit.
namespace UnityEngine
{
    public static class Application
    {
        internal static string s_LoadedLevelName = "";

        public static string persistentDataPath { get { return EngineLoop.DataPath; } }
        // The program's folder, where the build puts the files shipped with the game (Cfg/).
        public static string streamingAssetsPath { get { return System.AppContext.BaseDirectory; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isEditor { get { return false; } }
        public static string version { get { return "1.0.0"; } }
        public static string loadedLevelName { get { return s_LoadedLevelName; } }

        // Like Unity: the current scene's objects are destroyed and the new one loaded at the end of the frame.
        public static void LoadLevel(string name) { EngineLoop.LoadLevel(name); }

        public static void Quit() { EngineLoop.QuitRequested = true; }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
    }
}
