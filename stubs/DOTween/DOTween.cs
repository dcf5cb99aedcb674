// Stands in for DOTween (DG.Tweening): tweens moved each frame by one hidden object kept across scenes.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// LoopType has no Incremental here, unlike DOTween.
    /// </summary>
    public enum LoopType { Restart, Yoyo }

    /// <summary>
    /// Only three eases exist here, and a tween left unset runs Linear, whereas DOTween has many
    /// more and defaults to OutQuad.
    /// </summary>
    public enum Ease { Linear, InOutSine, OutElastic }

    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal object target;
        internal float duration, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease;
        internal bool ignoreTimeScale, killed;
        internal TweenCallback onComplete;

        internal Tween()
        {
            DOTween.Tweens.Add(this);
        }

        // e is the eased share of the way, 0 at the start and 1 at the end.
        internal abstract void Apply(float e);

        internal void Goto(float pos)
        {
            Apply(duration > 0 ? Evaluate(ease, pos / duration) : 1);
        }

        internal void Advance(float dt)
        {
            elapsed += dt;
            int cycle = duration > 0 ? (int)(elapsed / duration) : loops;
            bool done = loops >= 0 && cycle >= loops;
            if (done) cycle = loops - 1;
            float pos = done ? duration : elapsed - cycle * duration;
            Goto(loopType == LoopType.Yoyo && cycle % 2 == 1 ? duration - pos : pos);
            if (done) killed = true;
            if (done && onComplete != null) onComplete();
        }

        static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.InOutSine:
                    return (1 - MathF.Cos(MathF.PI * t)) / 2;
                case Ease.OutElastic:
                    return t >= 1 ? 1 : MathF.Pow(2, -10 * t) * MathF.Sin((t - 0.075f) * 2 * MathF.PI / 0.3f) + 1;
                default:
                    return t;
            }
        }
    }

    public class Tweener : Tween
    {
        readonly Action start;
        readonly Action<float> set;
        bool started;

        internal Tweener(object target, float duration, Action start, Action<float> set)
        {
            this.target = target;
            this.duration = duration;
            this.start = start;
            this.set = set;
        }

        internal override void Apply(float e)
        {
            if (!started) start();
            started = true;
            set(e);
        }

        // The start value is read when the tween first moves, as later tweens of a sequence need.
        internal static Tweener To<T>(object target, float duration, Func<T> get, Action<T> set, T end, Func<T, T, float, T> lerp)
        {
            T from = default(T);
            return new Tweener(target, duration, () => from = get(), e => set(lerp(from, end, e)));
        }
    }

    public class Sequence : Tween
    {
        readonly List<Tween> tweens = new List<Tween>();

        public Sequence Append(Tween t)
        {
            DOTween.Tweens.Remove(t);
            tweens.Add(t);
            duration += t.duration;
            return this;
        }

        // Tweens not yet reached are left alone, so the last one reached sets the shared target.
        internal override void Apply(float e)
        {
            float pos = e * duration, start = 0;
            foreach (Tween t in tweens)
            {
                if (pos >= start) t.Goto(Math.Min(pos - start, t.duration));
                start += t.duration;
            }
        }
    }

    public static class DOTween
    {
        static DOTweenComponent runner;

        internal static List<Tween> Tweens
        {
            get
            {
                if (runner == null)
                {
                    GameObject go = new GameObject("[DOTween]");
                    UnityEngine.Object.DontDestroyOnLoad(go);
                    runner = go.AddComponent<DOTweenComponent>();
                }
                return runner.tweens;
            }
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }
    }

    class DOTweenComponent : MonoBehaviour
    {
        internal readonly List<Tween> tweens = new List<Tween>();

        void Update()
        {
            foreach (Tween t in tweens.ToArray())
            {
                // A tween whose target was destroyed is killed, not moved.
                if (t.target != null && (t.target as UnityEngine.Object) == null) t.killed = true;
                if (!t.killed) t.Advance(t.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime);
            }
            tweens.RemoveAll(t => t.killed);
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            return new Tweener(null, delay, () => { }, e => { }) { onComplete = callback, ignoreTimeScale = ignoreTimeScale };
        }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// loopType must be given here; DOTween's SetLoops defaults it to Restart.
        /// </summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration)
        {
            return Tweener.To(t, duration, () => t.position, v => t.position = v, endValue, Vector3.LerpUnclamped);
        }

        // Each angle turns the short way round to its end value.
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration)
        {
            return Tweener.To(t, duration, () => t.eulerAngles, v => t.eulerAngles = v, endValue,
                (a, b, e) => a + new Vector3(Short(b.x - a.x), Short(b.y - a.y), Short(b.z - a.z)) * e);
        }

        static float Short(float d)
        {
            d %= 360;
            return d > 180 ? d - 360 : d < -180 ? d + 360 : d;
        }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return Tweener.To(t, duration, () => t.localScale, v => t.localScale = v, endValue, Vector3.LerpUnclamped);
        }

        // Jumps vibrato times a second, each jump roughly opposite the last (turned by up to randomness
        // degrees), with a reach that shrinks from strength to nothing by the end.
        public static Tweener DOShakePosition(this Transform t, float duration, float strength, int vibrato, float randomness, bool snapping)
        {
            Vector3 from = Vector3.zero, dir = Vector3.forward, offset = Vector3.zero;
            int shake = -1;
            return new Tweener(t, duration, () => from = t.localPosition, e =>
            {
                int n = (int)(e * duration * vibrato);
                if (e >= 1) offset = Vector3.zero;
                else if (n != shake)
                {
                    shake = n;
                    dir = Quaternion.Euler(UnityEngine.Random.Range(-randomness, randomness), UnityEngine.Random.Range(-randomness, randomness), 0) * -dir;
                    offset = dir * strength * (1 - e);
                }
                Vector3 p = from + offset;
                t.localPosition = snapping ? new Vector3(MathF.Round(p.x), MathF.Round(p.y), MathF.Round(p.z)) : p;
            });
        }

        public static Tweener DOFade(this Graphic g, float endValue, float duration)
        {
            return Tweener.To(g, duration, () => g.color.a, a => g.color = new Color(g.color.r, g.color.g, g.color.b, a), endValue, Mathf.LerpUnclamped);
        }

        public static Tweener DOColor(this Light l, Color endValue, float duration)
        {
            return Tweener.To(l, duration, () => l.color, c => l.color = c, endValue, Color.Lerp);
        }

        public static Tweener DOColor(this Material m, Color endValue, float duration)
        {
            return Tweener.To(m, duration, () => m.color, c => m.color = c, endValue, Color.Lerp);
        }

        /// <summary>
        /// There is no complete option here, so killed tweens stop where they are; DOTween's DOKill
        /// can complete them first.
        /// </summary>
        public static int DOKill(this UnityEngine.Object target)
        {
            List<Tween> mine = DOTween.Tweens.FindAll(t => t.target == (object)target && !t.killed);
            mine.ForEach(t => t.killed = true);
            return mine.Count;
        }
    }
}
