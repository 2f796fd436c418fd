// Stand-in for DOTween (DG.Tweening): transform tweens run on scaled time by a hidden behaviour,
// as DOTween's own runner does, and call OnComplete when done. Tweens of a destroyed target die.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        InCubic,
        InOutCubic,
    }

    public delegate void TweenCallback();

    public class Tweener
    {
        internal Transform target;
        internal Vector3 from, to;
        internal Action<Vector3> apply;
        internal float duration, elapsed;
        /// <summary>
        /// Without SetEase the ease stays Linear in this stub, whereas DOTween defaults to OutQuad.
        /// </summary>
        internal Ease ease;
        internal TweenCallback complete;

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            complete = action;
            return this;
        }

        internal float Eased(float t)
        {
            switch (ease)
            {
                case Ease.InCubic:
                    return t * t * t;
                case Ease.InOutCubic:
                    return t < 0.5f ? 4f * t * t * t : 1f - (float)Math.Pow(2f - 2f * t, 3) / 2f;
                default:
                    return t;
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTweenComponent.Add(target, target.position, endValue, duration, v => target.position = v);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTweenComponent.Add(target, target.localScale, endValue, duration, v => target.localScale = v);
        }

        /// <summary>
        /// This stub takes no complete flag, whereas DOTween's DOKill can complete tweens before
        /// killing them.
        /// </summary>
        public static int DOKill(this Transform target)
        {
            return DOTweenComponent.tweens.RemoveAll(t => t.target == target);
        }
    }

    public class DOTweenComponent : MonoBehaviour
    {
        internal static readonly List<Tweener> tweens = new List<Tweener>();
        static DOTweenComponent runner;

        internal static Tweener Add(Transform target, Vector3 from, Vector3 to, float duration, Action<Vector3> apply)
        {
            if (!runner)
            {
                tweens.Clear();
                runner = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
            }
            Tweener tween = new Tweener { target = target, from = from, to = to, duration = duration, apply = apply };
            tweens.Add(tween);
            return tween;
        }

        void Update()
        {
            foreach (Tweener tween in tweens.ToList())
            {
                if (!tweens.Contains(tween))
                {
                    continue;
                }
                if (!tween.target)
                {
                    tweens.Remove(tween);
                    continue;
                }
                tween.elapsed += Time.deltaTime;
                float t = tween.duration > 0f ? Math.Min(1f, tween.elapsed / tween.duration) : 1f;
                tween.apply(Vector3.Lerp(tween.from, tween.to, tween.Eased(t)));
                if (t >= 1f)
                {
                    tweens.Remove(tween);
                    if (tween.complete != null)
                    {
                        tween.complete();
                    }
                }
            }
        }
    }
}
