// Stand-in for DOTween's Tween, Tweener, delegates and enums (timing and easing are real).
using System;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>
    /// Only eight eases exist in this stub, while DOTween's Ease has many more, such as InOutQuad
    /// and the elastic eases.
    /// </summary>
    public enum Ease { Linear, InQuad, OutQuad, OutSine, OutCubic, InBack, OutBack, OutBounce }

    /// <summary>
    /// DOTween's LoopType also has Incremental, which this stub lacks.
    /// </summary>
    public enum LoopType { Restart, Yoyo }

    public abstract class Tween
    {
        internal object id, target;
        internal float delay, delayLeft, duration, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool autoKill = true, isIndependentUpdate, isRelative;
        internal bool active = true, playing = true, backwards, started, complete;
        internal Sequence owner;
        internal TweenCallback onStart, onUpdate, onComplete, onKill, onRewind;

        internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }

        internal virtual void Startup() { }

        // Sets the values for a time on the whole timeline (all loops, delay excluded).
        internal abstract void Apply(float prev, float t);

        internal virtual void ResetToStart()
        {
            elapsed = 0;
            complete = false;
            if (started) Apply(0, 0);
        }

        internal void Update(float dt)
        {
            if (!playing) return;
            if (delayLeft > 0 && !backwards)
            {
                delayLeft -= dt;
                if (delayLeft > 0) return;
                dt = -delayLeft;
                delayLeft = 0;
            }
            Goto(backwards ? elapsed - dt : elapsed + dt);
        }

        internal void Goto(float t)
        {
            float full = FullDuration;
            t = Math.Max(0, Math.Min(full, t));
            float prev = elapsed;
            if (!started)
            {
                started = true;
                Startup();
                if (onStart != null) onStart();
            }
            elapsed = t;
            Apply(prev, t);
            if (!active) return;
            if (onUpdate != null) onUpdate();
            if (t >= full)
            {
                if (owner == null) playing = false;
                if (!complete)
                {
                    complete = true;
                    if (onComplete != null) onComplete();
                    if (autoKill && owner == null) this.Kill();
                }
                return;
            }
            complete = false;
            if (t <= 0 && (prev > 0 || backwards))
            {
                if (owner == null) playing = false;
                if (prev > 0 && onRewind != null) onRewind();
            }
        }

        // Time inside the current loop, with Yoyo loops running back on odd loops.
        internal float LocalTime(float t, out int loop)
        {
            loop = 0;
            if (duration <= 0) return 0;
            float local;
            if (loops >= 0 && t >= duration * loops)
            {
                loop = loops - 1;
                local = duration;
            }
            else
            {
                loop = (int)(t / duration);
                local = t - loop * duration;
            }
            return IsYoyoBack(loop) ? duration - local : local;
        }

        internal bool IsYoyoBack(int loop) { return loopType == LoopType.Yoyo && loop % 2 == 1; }

        internal static float Evaluate(Ease ease, float t)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return 1 - (1 - t) * (1 - t);
                case Ease.OutSine: return Mathf.Sin(t * Mathf.PI / 2);
                case Ease.OutCubic: return 1 - (1 - t) * (1 - t) * (1 - t);
                case Ease.InBack: return t * t * ((s + 1) * t - s);
                case Ease.OutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
                default: // OutBounce
                    if (t < 1 / 2.75f) return 7.5625f * t * t;
                    if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                    t -= 2.625f / 2.75f;
                    return 7.5625f * t * t + 0.984375f;
            }
        }
    }

    public abstract class Tweener : Tween
    {
    }

    internal sealed class TweenerCore<T> : Tweener
    {
        private readonly DOGetter<T> getter;
        private readonly DOSetter<T> setter;
        private readonly Func<T, T, float, T> lerp;
        private readonly Func<T, T, T> add;
        private T startValue, endValue;

        internal TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.lerp = lerp;
            this.add = add;
        }

        internal override void Startup()
        {
            startValue = getter();
            if (isRelative) endValue = add(startValue, endValue);
        }

        internal override void Apply(float prev, float t)
        {
            int loop;
            float local = LocalTime(t, out loop);
            setter(lerp(startValue, endValue, Evaluate(ease, duration > 0 ? local / duration : 1)));
        }
    }
}
