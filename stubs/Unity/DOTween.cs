// Stand-in for DOTween (DG.Tweening): a small working replacement for the one tween the scripts
// use, a linear local x move that ends with a callback, advanced on the engine's frame step, and
// the check whether a target still has one running.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear }

    public delegate void TweenCallback();

    public class Tweener
    {
        internal static readonly List<Tweener> all = new List<Tweener>();
        internal readonly Transform target;
        readonly float endX, duration;
        float startX, elapsed;
        bool started;
        TweenCallback onComplete;

        internal Tweener(Transform target, float endX, float duration)
        {
            this.target = target; this.endX = endX; this.duration = duration;
            all.Add(this);
        }

        public Tweener SetEase(Ease ease) => this;
        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }

        internal static void StepAll(float deltaTime)
        {
            foreach (var tween in all.ToList())
            {
                if (tween.target == null) { all.Remove(tween); continue; }
                if (!tween.started) { tween.started = true; tween.startX = tween.target.localPosition.x; }
                tween.elapsed += deltaTime;
                float t = tween.duration <= 0 ? 1 : System.Math.Min(1, tween.elapsed / tween.duration);
                tween.target.localPosition.x = tween.startX + (tween.endX - tween.startX) * t;
                if (t < 1) continue;
                all.Remove(tween);
                tween.onComplete?.Invoke();
            }
        }
    }

    public static class DOTween
    {
        public static bool IsTweening(object targetOrId) => Tweener.all.Exists(t => ReferenceEquals(t.target, targetOrId));
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) => new Tweener(target, endValue, duration);
    }
}
