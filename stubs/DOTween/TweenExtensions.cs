// Stand-in for DOTween's tween settings and control extensions.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }

        /// <summary>
        /// Unlike DOTween, which ignores loops set after the tween has started, this stub changes
        /// them at any time.
        /// </summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops; return t; }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        /// <summary>
        /// Unlike DOTween, which ignores a delay set after the tween has started, this stub sets it
        /// at any time and resets the delay left to it.
        /// </summary>
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = t.delayLeft = delay;
            return t;
        }

        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }

        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }

        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.isIndependentUpdate = isIndependentUpdate; return t; }

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }

        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween { t.isRelative = isRelative; return t; }

        // Tweens are never pooled here.
        public static T SetRecyclable<T>(this T t, bool recyclable) where T : Tween { return t; }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }

        public static T OnRewind<T>(this T t, TweenCallback action) where T : Tween { t.onRewind = action; return t; }
    }

    // Like DOTween, these ignore a null tween.
    public static class TweenExtensions
    {
        public static T Pause<T>(this T t) where T : Tween
        {
            if (t != null) t.playing = false;
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null && t.active) t.playing = true;
            return t;
        }

        public static void PlayForward(this Tween t)
        {
            if (t == null || !t.active) return;
            t.backwards = false;
            t.playing = true;
        }

        public static void PlayBackwards(this Tween t)
        {
            if (t == null || !t.active) return;
            t.backwards = true;
            t.playing = true;
        }

        public static void Restart(this Tween t, bool includeDelay = true, float changeDelayTo = -1)
        {
            if (t == null || !t.active) return;
            if (changeDelayTo >= 0) t.delay = changeDelayTo;
            t.delayLeft = includeDelay ? t.delay : 0;
            t.ResetToStart();
            t.backwards = false;
            t.playing = true;
        }

        public static void Rewind(this Tween t, bool includeDelay = true)
        {
            if (t == null || !t.active) return;
            bool moved = t.elapsed > 0;
            t.delayLeft = includeDelay ? t.delay : 0;
            t.ResetToStart();
            t.backwards = false;
            t.playing = false;
            if (moved && t.onRewind != null) t.onRewind();
        }

        public static void Complete(this Tween t)
        {
            if (t == null || !t.active || t.loops < 0) return;
            t.delayLeft = 0;
            t.Goto(t.FullDuration);
        }

        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active) return;
            if (complete) t.Complete();
            if (!t.active) return;
            t.active = false;
            t.playing = false;
            if (t.onKill != null) t.onKill();
        }

        public static bool IsActive(this Tween t) { return t != null && t.active; }

        public static bool IsPlaying(this Tween t) { return t != null && t.active && t.playing; }

        public static bool IsComplete(this Tween t) { return t != null && t.active && t.complete; }

        public static bool IsBackwards(this Tween t) { return t != null && t.backwards; }
    }
}
