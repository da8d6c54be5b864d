// Stand-in for DOTween's Sequence: children and callbacks placed on one timeline.
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        private class Item
        {
            public float start;
            public Tween tween;
            public TweenCallback callback;
        }

        private readonly List<Item> items = new List<Item>();
        private float lastStart;
        // Last local time the children were driven to; -1 is before the start.
        private float pos = -1;

        internal Sequence() { }

        public Sequence Append(Tween t) { return Add(duration, t); }

        /// <summary>
        /// Join uses the start of the last tween added. An interval or callback appended after that
        /// tween does not move this point, whereas DOTween joins at the position of the last tween,
        /// callback or interval added.
        /// </summary>
        public Sequence Join(Tween t) { return Add(lastStart, t); }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            items.Add(new Item { start = duration, callback = callback });
            return this;
        }

        private Sequence Add(float at, Tween t)
        {
            t.owner = this;
            if (t.loops < 0) t.loops = 1;
            items.Add(new Item { start = at, tween = t });
            lastStart = at;
            if (at + t.delay + t.FullDuration > duration) duration = at + t.delay + t.FullDuration;
            return this;
        }

        internal override void Apply(float prev, float t)
        {
            int prevLoop, loop;
            LocalTime(prev, out prevLoop);
            float local = LocalTime(t, out loop);
            if (loop > prevLoop)
            {
                Drive(IsYoyoBack(prevLoop) ? 0 : duration);
                if (loopType == LoopType.Restart) ResetChildren();
            }
            else if (loop < prevLoop)
            {
                Drive(IsYoyoBack(prevLoop) ? duration : 0);
                if (loopType == LoopType.Restart) pos = float.MaxValue;
            }
            if (active) Drive(local);
        }

        internal override void ResetToStart()
        {
            elapsed = 0;
            complete = false;
            ResetChildren();
        }

        private void ResetChildren()
        {
            for (int i = items.Count - 1; i >= 0; i--)
            {
                if (items[i].tween != null) items[i].tween.ResetToStart();
            }
            pos = -1;
        }

        // Moves the children from pos to 'to', firing the callbacks passed on the way.
        private void Drive(float to)
        {
            float from = pos;
            pos = to;
            if (to > from)
            {
                for (int i = 0; i < items.Count && active; i++)
                {
                    Item it = items[i];
                    if (it.tween == null)
                    {
                        if (it.start > from && it.start <= to && it.callback != null) it.callback();
                        continue;
                    }
                    float s = it.start + it.tween.delay;
                    if (s <= to && s + it.tween.FullDuration > from) it.tween.Goto(to - s);
                }
            }
            else if (to < from)
            {
                for (int i = items.Count - 1; i >= 0 && active; i--)
                {
                    Item it = items[i];
                    if (it.tween == null)
                    {
                        if (it.start >= to && it.start < from && it.callback != null) it.callback();
                        continue;
                    }
                    float s = it.start + it.tween.delay;
                    if (it.tween.started && s < from && s + it.tween.FullDuration >= to) it.tween.Goto(to - s);
                }
            }
        }
    }
}
