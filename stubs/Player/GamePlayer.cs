// Stand-in for the Unity player: the scene table, the frame loop and the typed commands.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

public class GamePlayer
{
    public const float FrameTime = 1f / 30f;

    // Scene name -> the game's root components in that scene, one root object each.
    static readonly Dictionary<string, Type[]> Scenes = new Dictionary<string, Type[]>
    {
        { SceneNameUtil.loading_scene, new[] { typeof(GlobalWindowManager), typeof(LoadingSceneWindowManager), typeof(LoadingSceneLogic), typeof(SimpleAssetManager) } },
        { SceneNameUtil.main_scene, new[] { typeof(MainSceneLogic), typeof(MainSceneWindowManager) } },
        { SceneNameUtil.game_scene, new[] { typeof(GameInWindowManager), typeof(GameSceneUIRootManager), typeof(SceneInitSc) } },
    };

    readonly List<GameObject> roots = new List<GameObject>();
    readonly Stopwatch clock = new Stopwatch();
    long frames;
    bool quitCommand;

    /// Paces frames to the clock (the program); false runs them at once (tests).
    public bool RealTime;

    public bool Quit { get { return quitCommand || EngineLoop.QuitRequested; } }

    public void Start()
    {
        EngineLoop.SceneLoader = LoadScene;
        Application.LoadLevel(SceneNameUtil.loading_scene);
        clock.Start();
        // The load happens at the end of the first frame; the scene's Start runs in the second.
        Frame();
        Frame();
    }

    bool LoadScene(string name)
    {
        Type[] components;
        if (!Scenes.TryGetValue(name, out components)) return false;
        foreach (Type type in components)
        {
            GameObject go = EngineLoop.CreatePlaceholder(type.Name);
            // A scene's windows lie under its UI root's panel.
            if (typeof(BaseWindowManager).IsAssignableFrom(type)) go.AddComponent<UIPanel>();
            go.AddComponent(type);
            roots.Add(go);
        }
        return true;
    }

    public void Frame()
    {
        EngineLoop.Frame(FrameTime);
        frames++;
        roots.RemoveAll(go => go == null);
        if (!RealTime) return;
        long wait = (long)(frames * FrameTime * 1000) - clock.ElapsedMilliseconds;
        if (wait > 0) Thread.Sleep((int)wait);
    }

    public void Wait(float seconds)
    {
        for (int i = Mathf.CeilToInt(seconds / FrameTime); i > 0 && !Quit; i--) Frame();
    }

    /// Runs one typed command and returns what it prints.
    public string Command(string line)
    {
        string[] parts = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0) return "";
        GameObject go = null;
        if ((parts[0] == "click" || parts[0] == "type") && parts.Length > 1)
        {
            go = GameObject.Find(parts[1]);
            if (go == null) return "no active object at " + parts[1];
        }
        switch (parts[0])
        {
            case "ls":
                return List();
            case "click":
                UICamera.Notify(go, "OnPress", true);
                UICamera.Notify(go, "OnPress", false);
                UICamera.Notify(go, "OnClick", null);
                return "";
            case "type":
                UIInput[] inputs = go.GetComponents<UIInput>();
                if (inputs.Length == 0) return "no UIInput at " + parts[1];
                inputs[0].value = parts.Length > 2 ? parts[2] : "";
                return "";
            case "call":
                return parts.Length > 2 ? Call(parts[1], parts[2]) : "usage: call <path> <method>";
            case "back":
                EngineLoop.PressKey(KeyCode.Escape);
                Frame();
                return "";
            case "wait":
                float seconds;
                if (parts.Length < 2 || !float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                    return "usage: wait <seconds>";
                Wait(seconds);
                return "";
            case "quit":
                quitCommand = true;
                return "";
        }
        return "commands: ls, click <path>, type <path> <text>, call <path> <method>, back, wait <seconds>, quit";
    }

    // What a scene button bound to a public method does: calls it, without arguments, on the
    // components of the object at that path, active or not.
    string Call(string path, string method)
    {
        string[] names = path.Split(new[] { '/' }, 2);
        GameObject root = roots.Find(r => r.name == names[0]);
        Transform t = root == null ? null : names.Length == 1 ? root.transform : root.transform.Find(names[1]);
        if (t == null) return "no object at " + path;
        GameObject go = t.gameObject;
        bool called = false;
        foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
            if (m == null) continue;
            called = true;
            try
            {
                m.Invoke(mb, null);
            }
            catch (TargetInvocationException ex)
            {
                EngineLoop.Exceptions.Add(ex.InnerException);
                UnityEngine.Debug.LogException(ex.InnerException);
            }
        }
        return called ? "" : "no public method " + method + " at " + path;
    }

    // The scene, then each active window with its visible labels and inputs.
    string List()
    {
        StringBuilder sb = new StringBuilder("scene " + Application.loadedLevelName + "\n");
        foreach (GameObject root in roots.ToArray())
        {
            foreach (BaseWindow window in root.GetComponentsInChildren<BaseWindow>())
            {
                sb.Append(PathOf(window.transform)).Append('\n');
                foreach (UILabel label in window.GetComponentsInChildren<UILabel>())
                    if (label.text.Length > 0) sb.Append("  ").Append(PathOf(label.transform, window.transform)).Append(": ").Append(label.text).Append('\n');
                foreach (UIInput input in window.GetComponentsInChildren<UIInput>())
                    sb.Append("  ").Append(PathOf(input.transform, window.transform)).Append(" [input]: ").Append(input.value).Append('\n');
            }
        }
        return sb.ToString().TrimEnd('\n');
    }

    static string PathOf(Transform t, Transform above = null)
    {
        string path = t.name;
        for (Transform p = t.parent; p != null && p != above; p = p.parent) path = p.name + "/" + path;
        return path;
    }
}
