// Stand-in for UnityEngine's MonoBehaviour: lifecycle messages by reflection, Invoke and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken, m_On, m_Started;

        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_Methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        internal static MethodInfo FindMethod(Type type, string name)
        {
            Dictionary<string, MethodInfo> cache;
            if (!s_Methods.TryGetValue(type, out cache)) s_Methods[type] = cache = new Dictionary<string, MethodInfo>();
            MethodInfo m;
            if (cache.TryGetValue(name, out m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name != name || mi.GetParameters().Length > 1) continue;
                    if (m == null || mi.GetParameters().Length == 0) m = mi;
                }
            }
            cache[name] = m;
            return m;
        }

        // Calls a message (no or one parameter); false when the script has no such method.
        internal bool CallMessage(string name, object arg)
        {
            MethodInfo m = FindMethod(GetType(), name);
            if (m == null) return false;
            object result = Call(m, arg);
            IEnumerator e = result as IEnumerator;
            if (e != null) StartCoroutine(e);
            return true;
        }

        internal object Call(MethodInfo m, object arg)
        {
            try
            {
                return m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { arg });
            }
            catch (TargetInvocationException ex)
            {
                EngineLoop.ReportException(ex.InnerException ?? ex);
                return null;
            }
        }

        // Lifecycle messages: only methods without parameters, as Unity calls them.
        internal void Message(string name)
        {
            MethodInfo m = FindMethod(GetType(), name);
            if (m == null || m_Destroyed || m.GetParameters().Length != 0) return;
            IEnumerator e = Call(m, null) as IEnumerator;
            if (e != null) StartCoroutine(e);
        }

        // Brings Awake/OnEnable/OnDisable up to date with enabled and activeInHierarchy.
        internal void Refresh()
        {
            if (m_Destroyed || !gameObject.IsLive) return;
            bool active = gameObject.activeInHierarchy;
            if (active && !m_Awoken)
            {
                m_Awoken = true;
                Message("Awake");
                if (m_Destroyed) return;
                active = gameObject.activeInHierarchy;
            }
            bool on = active && m_Enabled;
            if (on != m_On)
            {
                m_On = on;
                Message(on ? "OnEnable" : "OnDisable");
            }
            if (!gameObject.activeInHierarchy) StopAllCoroutines();
        }

        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }

        /// <summary>
        /// Any repeatRate is accepted here, and Invoke marks a one-shot call by passing -1; Unity's
        /// InvokeRepeating throws when repeatRate is 0.00001 or less.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineLoop.s_Invokes.Add(new EngineLoop.InvokeEntry { owner = this, method = methodName, at = Time.time + time, repeat = repeatRate });
        }

        public void CancelInvoke() { EngineLoop.s_Invokes.RemoveAll(e => e.owner == (object)this); }
        public void CancelInvoke(string methodName) { EngineLoop.s_Invokes.RemoveAll(e => e.owner == (object)this && e.method == methodName); }
        public bool IsInvoking() { return EngineLoop.s_Invokes.Exists(e => e.owner == (object)this); }
        public bool IsInvoking(string methodName) { return EngineLoop.s_Invokes.Exists(e => e.owner == (object)this && e.method == methodName); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) return null;
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine);
            EngineLoop.s_Coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.m_Done = true; }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in EngineLoop.s_Coroutines) if (c.m_Owner == this && c.m_Root == routine) c.m_Done = true;
        }
        public void StopAllCoroutines()
        {
            foreach (Coroutine c in EngineLoop.s_Coroutines) if (c.m_Owner == this) c.m_Done = true;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Root;
        readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Wait;
        internal float m_ResumeAt;
        internal int m_Frame;
        internal bool m_Done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Root = routine;
            m_Stack.Push(routine);
        }

        internal bool Ready(bool endOfFrame)
        {
            if (m_Done) return false;
            if (m_Wait is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame || Time.frameCount <= m_Frame) return false;
            if (m_Wait is WaitForSeconds) return Time.time >= m_ResumeAt;
            Coroutine other = m_Wait as Coroutine;
            return other == null || other.m_Done;
        }

        // Runs until the next yield; a yielded IEnumerator runs nested to its end first.
        internal void Step()
        {
            try
            {
                while (m_Stack.Count > 0 && !m_Done)
                {
                    IEnumerator e = m_Stack.Peek();
                    if (!e.MoveNext()) { m_Stack.Pop(); continue; }
                    object y = e.Current;
                    if (y is IEnumerator) { m_Stack.Push((IEnumerator)y); continue; }
                    m_Wait = y;
                    m_Frame = Time.frameCount;
                    WaitForSeconds w = y as WaitForSeconds;
                    if (w != null) m_ResumeAt = Time.time + w.m_Seconds;
                    return;
                }
            }
            catch (Exception ex)
            {
                EngineLoop.ReportException(ex);
            }
            m_Done = true;
        }
    }
}
