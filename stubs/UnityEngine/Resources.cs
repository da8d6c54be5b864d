// Stand-in for UnityEngine's Resources and TextAsset: text files under EngineLoop.ResourcesPath, else blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
        static readonly string[] s_TextExtensions = { ".txt", ".csv", ".json", ".bytes", ".xml" };

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = path + "|" + systemTypeInstance.FullName;
            Object cached;
            if (s_Cache.TryGetValue(key, out cached) && cached != null) return cached;
            Object res = Create(path, systemTypeInstance);
            if (res != null) s_Cache[key] = res;
            return res;
        }

        static Object Create(string path, Type type)
        {
            string last = path.Substring(path.LastIndexOf('/') + 1);
            string file = FindTextFile(path);
            if (file != null)
                return type.IsAssignableFrom(typeof(TextAsset)) ? new TextAsset(File.ReadAllBytes(file), File.ReadAllText(file)) { name = last } : null;
            if (type == typeof(TextAsset)) return null;
            // Where no text file matches, GameObject and component types get a new placeholder,
            // and other types with a parameterless constructor get a new instance. This is unlike
            // Unity, whose Resources.Load returns null for a path with no asset.
            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject prefab = EngineLoop.CreatePlaceholder(last);
                prefab.m_IsAsset = true;
                return type == typeof(Object) || type == typeof(GameObject) ? (Object)prefab : prefab.GetComponent(type);
            }
            if (type.IsAbstract || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
            Object o = (Object)Activator.CreateInstance(type, true);
            o.name = last;
            return o;
        }

        static string FindTextFile(string path)
        {
            foreach (string ext in s_TextExtensions)
            {
                string f = Path.Combine(EngineLoop.ResourcesPath, path + ext);
                if (File.Exists(f)) return f;
            }
            return null;
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;
        readonly string m_Text;

        public TextAsset() : this(new byte[0], "") { }
        internal TextAsset(byte[] bytes, string text) { m_Bytes = bytes; m_Text = text; }

        public string text { get { return m_Text; } }
        public byte[] bytes { get { return m_Bytes; } }
        public override string ToString() { return m_Text; }
    }
}
