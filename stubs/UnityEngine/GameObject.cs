// Stand-in for UnityEngine's GameObject: components, activation, tags, Find, SendMessage, placeholders.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal bool m_ActiveSelf = true;
        internal bool m_DontDestroy;
        internal bool m_IsAsset;
        // A blank placeholder (see DESIGN.md): added components get their empty fields filled.
        internal bool isPlaceholder;
        internal readonly List<Component> m_Components = new List<Component>();
        readonly Transform m_Transform;

        /// <summary>
        /// Any string can be stored here, while Unity throws when the tag being set is not defined
        /// in its tag list.
        /// </summary>
        public string tag = "Untagged";
        /// <summary>
        /// Any value is accepted here, while Unity rejects a layer outside 0 to 31 with an error.
        /// </summary>
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            m_Transform = (Transform)CreateComponent(typeof(Transform));
            EngineLoop.s_GameObjects.Add(this);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_Transform; t != null; t = t.m_Parent)
                    if (!t.gameObject.m_ActiveSelf) return false;
                return true;
            }
        }

        // False for prefab assets (Resources.Load) and what hangs under them: they get no lifecycle.
        internal bool IsLive { get { return !m_Transform.root.gameObject.m_IsAsset && !m_Destroyed; } }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            if (was != activeInHierarchy) RefreshTree();
        }

        internal void RefreshTree()
        {
            foreach (Component c in m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null) mb.Refresh();
            }
            foreach (Transform child in m_Transform.m_Children.ToArray())
                if (child.gameObject.m_ActiveSelf) child.gameObject.RefreshTree();
        }

        internal Component CreateComponent(Type type)
        {
            Component.s_Constructing = this;
            Component c;
            try { c = (Component)Activator.CreateInstance(type, true); }
            finally { Component.s_Constructing = null; }
            c.m_GameObject = this;
            m_Components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null) EngineLoop.s_Behaviours.Add(mb);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return m_Transform;
            Component c = CreateComponent(componentType);
            // Like Unity, a particle system comes with its renderer.
            if (c is ParticleSystem && !m_Components.Exists(x => x is Renderer)) CreateComponent(typeof(ParticleSystemRenderer));
            if (isPlaceholder) Placeholders.Fill(c);
            EngineLoop.Lifecycle(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
            // On a placeholder, a missing concrete component is created and returned here, while
            // Unity's GetComponent returns null and never adds one.
            if (isPlaceholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !m_Destroyed)
                return AddComponent(type);
            return null;
        }

        public T[] GetComponents<T>() { return Collect<T>(false, true, false); }

        public T GetComponentInChildren<T>()
        {
            T[] all = Collect<T>(true, false, true);
            return all.Length > 0 ? all[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>() { return Collect<T>(true, false, false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return Collect<T>(true, includeInactive, false); }

        public T GetComponentInParent<T>()
        {
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                T[] own = t.gameObject.Collect<T>(false, true, true);
                if (own.Length > 0) return own[0];
            }
            return default(T);
        }

        T[] Collect<T>(bool children, bool includeInactive, bool first)
        {
            List<T> res = new List<T>();
            CollectInto(res, children, includeInactive, first);
            return res.ToArray();
        }

        void CollectInto<T>(List<T> res, bool children, bool includeInactive, bool first)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component c in m_Components)
            {
                if (c is T && !c.m_Destroyed)
                {
                    res.Add((T)(object)c);
                    if (first) return;
                }
            }
            if (!children) return;
            foreach (Transform child in m_Transform.m_Children)
            {
                child.gameObject.CollectInto(res, true, includeInactive, first);
                if (first && res.Count > 0) return;
            }
        }

        /// <summary>
        /// Messages reach the components even when the GameObject is inactive, while Unity sends no
        /// messages to inactive objects.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && !mb.m_Destroyed && mb.CallMessage(methodName, value)) received = true;
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            if (name.IndexOf('/') >= 0)
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string rootName = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject go in EngineLoop.s_GameObjects.ToArray())
                {
                    if (go.m_Transform.m_Parent != null || go.name != rootName || !go.IsLive) continue;
                    Transform t = slash < 0 ? go.m_Transform : go.m_Transform.Find(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (GameObject go in EngineLoop.s_GameObjects.ToArray())
                if (go.name == name && go.activeInHierarchy && go.IsLive) return go;
            return null;
        }

        // Unity 4 shortcuts.
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
    }

    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    // Fills a placeholder's empty serialized GameObject/Transform/Component fields with new children.
    internal static class Placeholders
    {
        static readonly List<Type> s_Chain = new List<Type>();

        public static void Fill(Component c)
        {
            Type type = c.GetType();
            s_Chain.Add(type);
            try
            {
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        Type ft = f.FieldType;
                        // A sized array gets a child in each empty slot.
                        Array array = ft.IsArray ? f.GetValue(c) as Array : null;
                        if (array != null) ft = ft.GetElementType();
                        if (!Cloner.IsSerialized(f) || !(ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft))) continue;
                        if (ft.IsAbstract || s_Chain.Contains(ft)) continue;
                        if (array == null && ReferenceEquals(f.GetValue(c), null)) f.SetValue(c, NewChild(c, f.Name, ft));
                        for (int i = 0; array != null && i < array.Length; i++)
                        {
                            if (ReferenceEquals(array.GetValue(i), null)) array.SetValue(NewChild(c, f.Name + i, ft), i);
                        }
                    }
                }
            }
            finally { s_Chain.RemoveAt(s_Chain.Count - 1); }
        }

        static object NewChild(Component c, string name, Type ft)
        {
            GameObject child = new GameObject(name);
            child.isPlaceholder = true;
            child.layer = c.gameObject.layer;
            child.transform.SetParentQuiet(c.transform);
            if (ft == typeof(Transform)) return child.transform;
            return ft == typeof(GameObject) ? (object)child : child.AddComponent(ft);
        }
    }
}
