// Stand-in for DOTween's DOTween and DOVirtual: tweens advance on the engine's frames.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> tweens = new List<Tween>();
        private static DOTweenComponent runner;

        /// <summary>
        /// Both arguments are ignored and nothing is returned here, whereas DOTween's Init applies
        /// the recycling and safe-mode settings and returns an object for further setup.
        /// </summary>
        public static void Init(bool recycleAllByDefault = false, bool useSafeMode = true)
        {
        }

        public static Sequence Sequence()
        {
            Sequence s = new Sequence();
            Add(s);
            return s;
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Add(new TweenerCore<float>(getter, setter, endValue, duration, (a, b, r) => a + (b - a) * r, (a, b) => a + b));
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Add(new TweenerCore<int>(getter, setter, endValue, duration, (a, b, r) => (int)Math.Round(a + (b - a) * r), (a, b) => a + b));
        }

        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return Add(new TweenerCore<Color>(getter, setter, endValue, duration, (a, b, r) => a + (b - a) * r, (a, b) => a + b));
        }

        /// <summary>
        /// This overload is internal in this stub, while DOTween exposes the Vector3 overload of To
        /// publicly.
        /// </summary>
        internal static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Add(new TweenerCore<Vector3>(getter, setter, endValue, duration, (a, b, r) => a + (b - a) * r, (a, b) => a + b));
        }

        // Only the alpha moves; the colour is kept from the start value.
        public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            return Add(new TweenerCore<Color>(getter, setter, default(Color), duration,
                (a, b, r) => new Color(a.r, a.g, a.b, a.a + (endValue - a.a) * r), null));
        }

        /// <summary>
        /// This Kill returns nothing, unlike DOTween's, which returns the number of tweens it
        /// killed.
        /// </summary>
        public static void Kill(object targetOrId, bool complete = false)
        {
            if (targetOrId == null) return;
            foreach (Tween t in Active().ToArray())
            {
                if (t.active && t.owner == null && (Equals(t.id, targetOrId) || Equals(t.target, targetOrId))) t.Kill(complete);
            }
        }

        internal static T Add<T>(T t) where T : Tween
        {
            Active().Add(t);
            if (runner == null)
            {
                runner = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
                UnityEngine.Object.DontDestroyOnLoad(runner.gameObject);
            }
            return t;
        }

        // A destroyed runner (EngineLoop.Reset) takes its tweens with it.
        private static List<Tween> Active()
        {
            if ((object)runner != null && runner == null)
            {
                tweens.Clear();
                runner = null;
            }
            return tweens;
        }

        internal static void Update(float deltaTime, float unscaledDeltaTime)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active || t.owner != null) continue;
                // Safe mode: a tween whose target was destroyed is killed.
                if (t.target is UnityEngine.Object && (UnityEngine.Object)t.target == null) t.Kill();
                else t.Update(t.isIndependentUpdate ? unscaledDeltaTime : deltaTime);
            }
            tweens.RemoveAll(t => !t.active || t.owner != null);
        }
    }

    public class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            DOTween.Update(Time.deltaTime, Time.unscaledDeltaTime);
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            return DOTween.Sequence().AppendInterval(delay).OnComplete(callback).SetUpdate(ignoreTimeScale);
        }
    }
}
