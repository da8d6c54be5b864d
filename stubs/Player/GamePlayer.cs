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
    // The frame count once the current scene loaded: nothing of it is on screen before the next frame.
    long sceneLoadFrame = -1;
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
        foreach (Type type in components) AddRoot(type);
        SetUpScene(name);
        sceneLoadFrame = frames + 1;
        return true;
    }

    // A root object of the current scene holding that script.
    void AddRoot(Type type)
    {
        GameObject go = EngineLoop.CreatePlaceholder(type.Name);
        // A scene's windows lie under its UI root's panel.
        if (typeof(BaseWindowManager).IsAssignableFrom(type)) go.AddComponent<UIPanel>();
        go.AddComponent(type);
        roots.Add(go);
        foreach (MonoBehaviour script in go.GetComponentsInChildren<MonoBehaviour>(true)) PutLabelsInButtons(script);
    }

    // What the scene holds that the code cannot infer, made once as it loads.
    void SetUpScene(string name)
    {
        if (name != SceneNameUtil.main_scene) return;
        MainSceneWindowManager windows = MainSceneWindowManager.instance;
        // The value label sits in the UIInput, which shows the text typed in it.
        windows.inputEmailWindow.uiInput.label = windows.inputEmailWindow.emailValueLabel;
        windows.inputIdtyCodeWindow.uiInput.label = windows.inputIdtyCodeWindow.idtyCodeValueLabel;
        windows.inputPhoneNumberWindow.phoneCodeInput.label = windows.inputPhoneNumberWindow.phoneCodeValueLabel;
        // The country list (in its pop-up): one row per IDDCfg row.
        windows.inputPhoneNumberWindow.itemContainer.transform.SetParent(windows.inputPhoneNumberWindow.popContentGo.transform, false);
        for (int i = 0; IDDCfgData.datas != null && i < IDDCfgData.GetCount(); i++)
            AddChild(windows.inputPhoneNumberWindow.itemContainer, "row" + i).AddComponent<PhoneRegionItemSc>();
        // The seven hole markers.
        SevenHoleDetailWindow sevenHole = windows.sevenHoleDetailWindow;
        sevenHole.holesAry = new GameObject[7];
        for (int i = 0; i < sevenHole.holesAry.Length; i++) sevenHole.holesAry[i] = AddChild(sevenHole.unlockContainer, "hole" + i);
    }

    static GameObject AddChild(GameObject parent, string name)
    {
        GameObject go = EngineLoop.CreatePlaceholder(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    // A button's label (xLabel or xBtnLabel beside xBtnGo) sits in the button, and hides with it.
    static void PutLabelsInButtons(MonoBehaviour script)
    {
        foreach (FieldInfo field in script.GetType().GetFields())
        {
            GameObject button = field.GetValue(script) as GameObject;
            if (button == null || !field.Name.EndsWith("BtnGo")) continue;
            string stem = field.Name.Substring(0, field.Name.Length - "BtnGo".Length);
            foreach (string labelName in new[] { stem + "Label", stem + "BtnLabel" })
            {
                FieldInfo labelField = script.GetType().GetField(labelName);
                UILabel label = labelField == null ? null : labelField.GetValue(script) as UILabel;
                if (label != null) label.transform.SetParent(button.transform, false);
            }
        }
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
                string blocked = Unreachable(go);
                if (blocked != null) return "no touch reaches " + parts[1] + ": " + blocked;
                UICamera.Notify(go, "OnPress", true);
                UICamera.Notify(go, "OnPress", false);
                UICamera.Notify(go, "OnClick", null);
                return "";
            case "type":
                string text = parts.Length > 2 ? parts[2] : "";
                UIInput[] inputs = go.GetComponents<UIInput>();
                if (inputs.Length > 0) inputs[0].value = text;
                else if (EngineLoop.Keyboard != null) EngineLoop.Keyboard.text = text;
                else return "no UIInput at " + parts[1] + " and no keyboard open";
                return "";
            case "attach":
                Type type = parts.Length > 1 ? typeof(GameData).Assembly.GetType(parts[1]) : null;
                if (type == null || !type.IsSubclassOf(typeof(MonoBehaviour))) return "no script type " + (parts.Length > 1 ? parts[1] : "");
                AddRoot(type);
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
        return "commands: ls, click <path>, type <path> <text>, call <path> <method>, attach <Type>, back, wait <seconds>, quit";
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
                EngineLoop.ReportException(ex.InnerException);
            }
        }
        return called ? "" : "no public method " + method + " at " + path;
    }

    // Why a touch on that object would not reach it, as NGUI's raycast finds the first enabled collider; null if it does.
    static string Unreachable(GameObject go)
    {
        Collider[] colliders = go.GetComponents<Collider>();
        if (colliders.Length > 0 && !colliders[0].enabled) return "its collider is disabled";
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            foreach (BaseWindow window in t.GetComponents<BaseWindow>())
            {
                GameObject top = window.windowTopCollideGo;
                if (top != null && top.activeInHierarchy && !IsIn(go.transform, top.transform))
                    return "below the raised " + PathOf(top.transform);
            }
        }
        return null;
    }

    static bool IsIn(Transform t, Transform above)
    {
        for (; t != null; t = t.parent) if (t == above) return true;
        return false;
    }

    // The scene, what no window holds (the loading scene's step and progress), then each active
    // window with its visible labels, inputs and progress bars.
    string List()
    {
        StringBuilder sb = new StringBuilder("scene " + Application.loadedLevelName + "\n");
        if (frames == sceneLoadFrame) return sb.ToString().TrimEnd('\n');
        foreach (GameObject root in roots.ToArray())
        {
            ListWidgets(sb, root, null, "");
            foreach (BaseWindow window in root.GetComponentsInChildren<BaseWindow>())
            {
                sb.Append(PathOf(window.transform)).Append('\n');
                ListWidgets(sb, window.gameObject, window.transform, "  ");
            }
        }
        return sb.ToString().TrimEnd('\n');
    }

    // Under a window all of its widgets, else those outside every window.
    static void ListWidgets(StringBuilder sb, GameObject go, Transform window, string indent)
    {
        foreach (UILabel label in go.GetComponentsInChildren<UILabel>())
            if (label.text.Length > 0 && Listed(label, window)) sb.Append(indent).Append(PathOf(label.transform, window)).Append(": ").Append(label.text).Append('\n');
        foreach (UIInput input in go.GetComponentsInChildren<UIInput>())
            if (Listed(input, window)) sb.Append(indent).Append(PathOf(input.transform, window)).Append(" [input]: ").Append(input.value).Append('\n');
        foreach (UIProgressBar bar in go.GetComponentsInChildren<UIProgressBar>())
            if (Listed(bar, window)) sb.Append(indent).Append(PathOf(bar.transform, window)).Append(" [progress]: ").Append(bar.value.ToString("0.##", CultureInfo.InvariantCulture)).Append('\n');
    }

    static bool Listed(Component widget, Transform window)
    {
        return window != null || widget.GetComponentInParent<BaseWindow>() == null;
    }

    static string PathOf(Transform t, Transform above = null)
    {
        string path = t.name;
        for (Transform p = t.parent; p != null && p != above; p = p.parent) path = p.name + "/" + path;
        return path;
    }
}
