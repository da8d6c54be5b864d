// Stand-in for DOTween's DO* shortcuts on engine components.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// The snapping argument is ignored in this stub and in DOLocalMoveX and DOLocalMoveY.
        /// DOTween rounds the moved values to whole numbers when snapping is true.
        /// </summary>
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.localPosition, x => target.localPosition = x, endValue, duration).SetTarget(target);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.localPosition.x, x =>
            {
                Vector3 p = target.localPosition;
                p.x = x;
                target.localPosition = p;
            }, endValue, duration).SetTarget(target);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return DOTween.To(() => target.localPosition.y, y =>
            {
                Vector3 p = target.localPosition;
                p.y = y;
                target.localPosition = p;
            }, endValue, duration).SetTarget(target);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(() => target.localScale, x => target.localScale = x, endValue, duration).SetTarget(target);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return Euler(() => target.eulerAngles, x => target.eulerAngles = x, endValue, duration).SetTarget(target);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            return Euler(() => target.localEulerAngles, x => target.localEulerAngles = x, endValue, duration).SetTarget(target);
        }

        public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            return DOTween.Add(new TweenerCore<Quaternion>(() => target.rotation, x => target.rotation = x, endValue, duration,
                Quaternion.SlerpUnclamped, (a, b) => a * b)).SetTarget(target);
        }

        public static Tweener DOFieldOfView(this Camera target, float endValue, float duration)
        {
            return DOTween.To(() => target.fieldOfView, x => target.fieldOfView = x, endValue, duration).SetTarget(target);
        }

        /// <summary>
        /// This DOKill returns nothing, while DOTween's DOKill returns the number of tweens it
        /// killed.
        /// </summary>
        public static void DOKill(this Component target, bool complete = false)
        {
            DOTween.Kill(target, complete);
        }

        // Each angle takes the shortest way round.
        private static Tweener Euler(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return DOTween.Add(new TweenerCore<Vector3>(getter, setter, endValue, duration, (a, b, r) => new Vector3(
                a.x + Mathf.DeltaAngle(a.x, b.x) * r, a.y + Mathf.DeltaAngle(a.y, b.y) * r, a.z + Mathf.DeltaAngle(a.z, b.z) * r), (a, b) => a + b));
        }
    }
}
