// Small replacement for DOTween (not DOTween itself): the local move and delayed call the scripts use,
// advanced each frame by a runner object made when first needed.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        internal float duration, elapsed;
        internal bool ignoreTimeScale;
        internal System.Action<float> step;
        internal TweenCallback onComplete;

        internal Tween(float duration, bool ignoreTimeScale, System.Action<float> step)
        {
            this.duration = duration;
            this.ignoreTimeScale = ignoreTimeScale;
            this.step = step;
            if (!TweenRunner.runner) TweenRunner.runner = new GameObject("[DOTween]").AddComponent<TweenRunner>();
            TweenRunner.runner.tweens.Add(this);
        }

        public Tween OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }
    }

    public class TweenRunner : MonoBehaviour
    {
        internal static TweenRunner runner;
        internal List<Tween> tweens = new List<Tween>();

        void Update()
        {
            foreach (Tween t in tweens.ToArray())
            {
                t.elapsed += t.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
                t.step?.Invoke(Mathf.Clamp01(t.elapsed / t.duration));
                if (t.elapsed < t.duration) continue;
                tweens.Remove(t);
                t.onComplete?.Invoke();
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localPosition;
            return new Tween(duration, false, t => target.localPosition = Vector3.Lerp(start, endValue, t));
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true) => new Tween(delay, ignoreTimeScale, null).OnComplete(callback);
    }
}
