// Stand-in only: the control surface that plays the Unity player's frame loop (used by the player and tests).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal class InvokeEntry
        {
            public MonoBehaviour owner;
            public string method;
            public float at, repeat;
        }

        struct PendingDestroy
        {
            public Object obj;
            public float at;
        }

        internal static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<PendingDestroy> s_Destroys = new List<PendingDestroy>();
        static string s_PendingLevel;
        static float s_FixedTime;

        /// What Application.LoadLevel calls (after the old scene's objects are destroyed); false: no such scene.
        public static Func<string, bool> SceneLoader;

        /// Application.persistentDataPath: env GAME_DATA_PATH, else <base>/data.
        public static string DataPath = DefaultDataPath();

        /// The Resources folder root that Resources.Load reads.
        public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// Set by Application.Quit.
        public static bool QuitRequested;

        /// Exceptions thrown by scripts (lifecycle, Invoke, coroutines, messages); they are also logged.
        public static readonly List<Exception> Exceptions = new List<Exception>();

        /// The last TouchScreenKeyboard.Open result; set its text to type into it.
        public static TouchScreenKeyboard Keyboard;

        /// Input.mousePosition.
        public static Vector3 MousePosition;

        static string DefaultDataPath()
        {
            string env = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
            return string.IsNullOrEmpty(env) ? Path.Combine(AppContext.BaseDirectory, "data") : env;
        }

        /// That key is down (GetKeyDown and GetKey) for the next frame only; GetKeyUp the frame after.
        public static void PressKey(KeyCode key) { Input.s_PendingKeys.Add(key); }

        /// The touches Input reports during the next frame only.
        public static void SetTouches(params Touch[] touches) { Input.s_PendingTouches = touches; }

        public static GameObject CreatePlaceholder(string name)
        {
            GameObject go = new GameObject(name);
            go.isPlaceholder = true;
            return go;
        }

        public static void Frames(int count, float deltaTime)
        {
            for (int i = 0; i < count; i++) Frame(deltaTime);
        }

        public static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            Input.BeginFrame();

            foreach (MonoBehaviour b in s_Behaviours.ToArray())
            {
                if (b.m_On && !b.m_Started && !b.m_Destroyed)
                {
                    b.m_Started = true;
                    b.Message("Start");
                }
            }

            s_FixedTime += Time.deltaTime;
            while (Time.fixedDeltaTime > 0f && s_FixedTime >= Time.fixedDeltaTime)
            {
                s_FixedTime -= Time.fixedDeltaTime;
                Broadcast("FixedUpdate");
            }

            Broadcast("Update");

            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (e.at > Time.time || !s_Invokes.Contains(e)) continue;
                if (e.repeat > 0f) e.at += e.repeat; else s_Invokes.Remove(e);
                if (e.owner.m_Destroyed) { s_Invokes.Remove(e); continue; }
                MethodInfoCall(e.owner, e.method);
            }

            RunCoroutines(false);
            Broadcast("LateUpdate");
            RunCoroutines(true);

            foreach (PendingDestroy d in s_Destroys.ToArray())
            {
                if (d.at > Time.time) continue;
                s_Destroys.Remove(d);
                DestroyNow(d.obj);
            }

            if (s_PendingLevel != null)
            {
                string level = s_PendingLevel;
                s_PendingLevel = null;
                foreach (GameObject go in s_GameObjects.ToArray())
                    if (go.transform.m_Parent == null && !go.m_DontDestroy && !go.m_IsAsset) DestroyNow(go);
                Application.s_LoadedLevelName = level;
                if (SceneLoader == null || !SceneLoader(level))
                    Debug.LogError("Level '" + level + "' couldn't be loaded because it has not been added to the build settings.");
            }
        }

        static void MethodInfoCall(MonoBehaviour owner, string method)
        {
            if (!owner.CallMessage(method, null))
                Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + method + " couldn't be called.");
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
                if (b.m_On && b.m_Started && !b.m_Destroyed) b.Message(message);
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Owner.m_Destroyed) c.m_Done = true;
                if (c.Ready(endOfFrame)) c.Step();
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        public static void ReportException(Exception ex)
        {
            Exceptions.Add(ex);
            Debug.LogException(ex);
        }

        internal static void LoadLevel(string name) { s_PendingLevel = name; }

        // Awake/OnEnable for a new component (Unity runs them at AddComponent or activation).
        internal static void Lifecycle(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null) mb.Refresh();
        }

        internal static void QueueDestroy(Object obj, float t)
        {
            s_Destroys.Add(new PendingDestroy { obj = obj, at = Time.time + t });
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            GameObject go = obj as GameObject;
            Component comp = obj as Component;
            if (go != null)
            {
                Transform p = go.transform.m_Parent;
                DestroyTree(go);
                if (p != null) p.m_Children.Remove(go.transform);
            }
            else if (comp is Transform)
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (comp != null)
            {
                DestroyComponent(comp);
                comp.gameObject.m_Components.Remove(comp);
            }
            else obj.m_Destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray()) DestroyComponent(c);
            foreach (Transform child in go.transform.m_Children.ToArray()) DestroyTree(child.gameObject);
            go.m_Destroyed = true;
            go.transform.m_Destroyed = true;
            s_GameObjects.Remove(go);
        }

        static void DestroyComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && !mb.m_Destroyed)
            {
                if (mb.m_On) { mb.m_On = false; mb.Message("OnDisable"); }
                if (mb.m_Awoken) mb.Message("OnDestroy");
                mb.StopAllCoroutines();
                mb.CancelInvoke();
                s_Behaviours.Remove(mb);
            }
            c.m_Destroyed = true;
        }

        /// Destroys every object at once and clears Time, Input, PlayerPrefs cache, invokes, coroutines and the scene loader.
        public static void Reset()
        {
            foreach (GameObject go in s_GameObjects.ToArray())
                if (go.transform.m_Parent == null) DestroyNow(go);
            s_GameObjects.Clear();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Destroys.Clear();
            s_PendingLevel = null;
            s_FixedTime = 0f;
            SceneLoader = null;
            QuitRequested = false;
            Exceptions.Clear();
            MousePosition = Vector3.zero;
            Keyboard = null;
            Time.Clear();
            Input.Clear();
            PlayerPrefs.s_Data = null;
            Resources.s_Cache.Clear();
            Application.s_LoadedLevelName = "";
        }
    }
}
