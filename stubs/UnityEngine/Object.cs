// Stand-in for UnityEngine's Object: names, Instantiate (deep clone), Destroy and Unity's null rule.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_Destroyed;
        string m_Name = "";

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        /// <summary>
        /// Runtime hash codes are not guaranteed unique, so two live objects can get the same ID
        /// here; Unity's instance IDs are unique among loaded objects.
        /// </summary>
        public int GetInstanceID() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object)) return false;
            return this == (Object)other;
        }

        public override int GetHashCode() { return GetInstanceID(); }

        public static Object Instantiate(Object original) { return Cloner.Instantiate(original); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            EngineLoop.QueueDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
        /// <summary>
        /// allowDestroyingAssets is ignored and any object is destroyed; Unity's DestroyImmediate
        /// refuses to destroy an asset unless it is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (IsNull(obj)) return;
            EngineLoop.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component) go = ((Component)target).gameObject;
            if (go != null) go.transform.root.gameObject.m_DontDestroy = true;
        }

        internal virtual Object CloneShallow() { Object o = (Object)MemberwiseClone(); o.m_Destroyed = false; return o; }
    }

    // Instantiate: builds the clone hierarchy, then copies serialized fields as Unity does
    // (public or [SerializeField]), remapping references into the source hierarchy to their clones.
    internal static class Cloner
    {
        public static Object Instantiate(Object original)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject;
            Component srcComp = original as Component;
            if (srcComp != null) srcGo = srcComp.gameObject;
            if (srcGo == null)
            {
                // MemberwiseClone shares lists, arrays and other reference fields with the
                // original, except where a type overrides CloneShallow as Material does; Unity's
                // Instantiate copies the serialized data, so the clone gets its own lists and
                // arrays.
                Object copy = original.CloneShallow();
                copy.name = original.name + "(Clone)";
                return copy;
            }

            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component> newComps = new List<Component>();
            GameObject root = Build(srcGo, map, newComps);
            root.name = srcGo.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> kv in map)
            {
                Component from = kv.Key as Component;
                if (from != null && !(from is Transform)) CopyFields(from, kv.Value, from.GetType(), map, 0);
            }
            foreach (Component c in newComps) EngineLoop.Lifecycle(c);
            return map[original];
        }

        static GameObject Build(GameObject src, Dictionary<Object, Object> map, List<Component> newComps)
        {
            GameObject go = new GameObject(src.name);
            go.tag = src.tag;
            go.layer = src.layer;
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.isPlaceholder = src.isPlaceholder;
            Transform st = src.transform, t = go.transform;
            // The root clone takes the source's local position and rotation even when the source
            // has a parent, whereas Unity's Instantiate puts the unparented clone at the
            // original's world position and rotation.
            t.m_LocalPosition = st.m_LocalPosition;
            t.m_LocalRotation = st.m_LocalRotation;
            t.m_LocalScale = st.m_LocalScale;
            map[src] = go;
            map[st] = t;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component nc = go.CreateComponent(c.GetType());
                Behaviour b = c as Behaviour;
                if (b != null) ((Behaviour)nc).m_Enabled = b.m_Enabled;
                map[c] = nc;
                newComps.Add(nc);
            }
            foreach (Transform child in st.m_Children.ToArray())
            {
                GameObject cg = Build(child.gameObject, map, newComps);
                cg.transform.m_Parent = t;
                t.m_Children.Add(cg.transform);
            }
            return go;
        }

        static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map, int depth)
        {
            bool engineType = type.Assembly == typeof(Object).Assembly;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!engineType && !IsSerialized(f)) continue;
                    object v = f.GetValue(from);
                    object nv;
                    if (CopyValue(v, f.FieldType, map, depth, out nv)) f.SetValue(to, nv);
                }
            }
        }

        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
        }

        static bool CopyValue(object v, Type type, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = v;
            if (type.IsValueType || type == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(type))
            {
                Object mapped;
                if (v != null && map.TryGetValue((Object)v, out mapped)) result = mapped;
                return true;
            }
            // A null list, array or serializable object is copied as null; Unity's serializer
            // gives an empty list or array, or a new instance of the class, instead.
            if (v == null || depth > 7) { result = null; return v == null; }
            if (type.IsArray)
            {
                Type et = type.GetElementType();
                Array src = (Array)v;
                Array arr = Array.CreateInstance(et, src.Length);
                for (int i = 0; i < src.Length; i++)
                {
                    object e;
                    if (!CopyValue(src.GetValue(i), et, map, depth + 1, out e)) return false;
                    arr.SetValue(e, i);
                }
                result = arr;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = type.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)v)
                {
                    object e;
                    if (!CopyValue(item, et, map, depth + 1, out e)) return false;
                    list.Add(e);
                }
                result = list;
                return true;
            }
            Type vt = v.GetType();
            if (vt.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(vt) && !vt.IsGenericType && vt.GetConstructor(Type.EmptyTypes) != null)
            {
                object copy = Activator.CreateInstance(vt);
                CopyFields(v, copy, vt, map, depth + 1);
                result = copy;
                return true;
            }
            return false;
        }
    }
}
