// Stand-in for DOTween (DG.Tweening): a small working replacement, not DOTween's code. Tweens really
// move their values over the stand-in engine's frames (ease, delay, loops, From, relative, speed-based,
// callbacks, Kill, Sequence, WaitForCompletion).
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening.Plugins.Options
{
    public interface IPlugOptions { }
    public struct ColorOptions : IPlugOptions { }
    public struct FloatOptions : IPlugOptions { }
    public struct QuaternionOptions : IPlugOptions { }
    public struct VectorOptions : IPlugOptions { }
}

namespace DG.Tweening.Core
{
    public abstract class ABSSequentiable
    {
        internal float delay;
    }

    /// <summary>A tween of a value of type T2 (kept through a getter and a setter) on a target.</summary>
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct, IPlugOptions
    {
        private readonly Func<T2> getter;
        private readonly Action<T2> setter;
        private readonly Func<T2, T2, float, T2> lerp;
        private readonly Func<T2, T2, T2> add;
        private readonly Func<T2, T2, float> distance;
        internal T2 startValue, endValue;
        private bool fromSet;

        internal TweenerCore(UnityEngine.Object target, Func<T2> getter, Action<T2> setter, T2 endValue, float duration,
            Func<T2, T2, float, T2> lerp, Func<T2, T2, T2> add, Func<T2, T2, float> distance)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.lerp = lerp;
            this.add = add;
            this.distance = distance;
        }

        internal void SetFrom(T2 fromValue, bool setImmediately, bool isRelative)
        {
            startValue = isRelative ? add(getter(), fromValue) : fromValue;
            fromSet = true;
            if (setImmediately) setter(lerp(startValue, startValue, 0));
        }

        internal override void Startup()
        {
            if (!fromSet) startValue = getter();
            if (relative) endValue = add(startValue, endValue);
            if (speedBased && !inSequence) duration = duration > 0 ? distance(startValue, endValue) / duration : 0;
        }

        internal override void Apply(float fraction)
        {
            if (target is UnityEngine.Object o && UnityEngine.Object.IsNull(o))
            {
                killed = true;
                return;
            }
            setter(lerp(startValue, endValue, fraction));
        }
    }
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// This stub has only six eases, where DOTween offers many more; a value with no case of its
    /// own in Evaluate, OutQuad among them, follows the out-quad curve.
    /// </summary>
    public enum Ease { Linear = 1, OutQuad = 6, InOutCubic = 12, OutQuart = 17, InBounce = 28, InOutBounce = 30 }

    public enum RotateMode { Fast, FastBeyond360 }

    public abstract class Tween : ABSSequentiable
    {
        internal object target;
        internal float duration;
        internal int loops = 1;
        internal Ease ease = Ease.OutQuad;
        internal bool relative, speedBased, inSequence, started, completed, killed;
        internal TweenCallback onStart, onComplete;
        internal float elapsed;

        internal Tween()
        {
            TweenManager.Add(this);
        }

        internal bool Active => !killed && !completed;

        internal float FullDuration => delay + duration * Math.Max(1, loops);

        internal virtual void Startup() { }

        internal abstract void Apply(float fraction);

        /// <summary>Brings the tween to the given time since it was started (delay included).</summary>
        internal void Goto(float total)
        {
            if (!Active) return;
            float t = total - delay;
            if (t < 0) return;
            if (!started)
            {
                started = true;
                Startup();
                onStart?.Invoke();
            }
            if (loops != -1 && t >= duration * Math.Max(1, loops))
            {
                Complete();
                return;
            }
            float local = duration <= 0 ? 1 : (t % duration) / duration;
            Apply(Evaluate(local));
        }

        internal void Complete()
        {
            if (!Active) return;
            if (!started)
            {
                started = true;
                Startup();
                onStart?.Invoke();
            }
            Apply(1);
            if (killed) return;
            completed = true;
            onComplete?.Invoke();
        }

        private float Evaluate(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InOutCubic: return t < 0.5f ? 4 * t * t * t : 1 - (float)Math.Pow(-2 * t + 2, 3) / 2;
                case Ease.OutQuart: return 1 - (float)Math.Pow(1 - t, 4);
                case Ease.InBounce: return 1 - OutBounce(1 - t);
                case Ease.InOutBounce: return t < 0.5f ? (1 - OutBounce(1 - 2 * t)) / 2 : (1 + OutBounce(2 * t - 1)) / 2;
                default: return 1 - (1 - t) * (1 - t);
            }
        }

        private static float OutBounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1 / d) return n * t * t;
            if (t < 2 / d) return n * (t -= 1.5f / d) * t + 0.75f;
            if (t < 2.5 / d) return n * (t -= 2.25f / d) * t + 0.9375f;
            return n * (t -= 2.625f / d) * t + 0.984375f;
        }
    }

    public abstract class Tweener : Tween { }

    public sealed class Sequence : Tween
    {
        private readonly List<(float start, Tween tween)> children = new List<(float, Tween)>();
        private readonly List<(float time, TweenCallback callback)> callbacks = new List<(float, TweenCallback)>();
        private readonly HashSet<TweenCallback> fired = new HashSet<TweenCallback>();
        private float lastStart;

        internal Sequence()
        {
            ease = Ease.Linear;
        }

        internal void Insert(float start, Tween tween)
        {
            tween.inSequence = true;
            TweenManager.Remove(tween);
            children.Add((start, tween));
            lastStart = start;
            duration = Math.Max(duration, start + tween.FullDuration);
        }

        internal void AddInterval(float interval) => duration += interval;

        internal void AddCallback(TweenCallback callback) => callbacks.Add((duration, callback));

        internal float End => duration;

        internal float LastStart => lastStart;

        internal override void Apply(float fraction)
        {
            float position = fraction * duration;
            foreach (var (start, tween) in children.ToArray())
            {
                if (position < start) continue;
                if (position >= start + tween.FullDuration) tween.Complete();
                else tween.Goto(position - start);
            }
            foreach (var (time, callback) in callbacks.ToArray())
            {
                if (position >= time && fired.Add(callback)) callback();
            }
        }

        internal void KillChildren()
        {
            foreach (var (_, tween) in children) tween.killed = true;
        }
    }

    internal static class TweenManager
    {
        private static readonly List<Tween> tweens = new List<Tween>();
        private static bool hooked;

        internal static void Add(Tween tween)
        {
            if (!hooked)
            {
                hooked = true;
                Engine.frameHooks.Add(Update);
            }
            tweens.Add(tween);
        }

        internal static void Remove(Tween tween) => tweens.Remove(tween);

        private static void Update()
        {
            foreach (var tween in tweens.ToArray())
            {
                tween.elapsed += Engine.FrameTime;
                tween.Goto(tween.elapsed);
                if (!tween.Active) tweens.Remove(tween);
            }
        }
    }

    internal sealed class TweenWait : YieldInstruction
    {
        private readonly Tween tween;

        internal TweenWait(Tween tween)
        {
            this.tween = tween;
        }

        internal override bool KeepWaiting => tween.Active;
    }

    public class DOTween
    {
        public static Sequence Sequence() => new Sequence();
    }

    public static class DOVirtual
    {
        /// <summary>
        /// ignoreTimeScale is not read in this stub, so the delay counts the same frame time as
        /// every other tween, whereas DOTween uses unscaled time when it is true.
        /// </summary>
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            var s = new Sequence { delay = delay };
            s.onComplete = callback;
            return s;
        }
    }

    internal static class Make
    {
        internal static TweenerCore<float, float, FloatOptions> Float(UnityEngine.Object target, Func<float> get, Action<float> set, float end, float duration) =>
            new TweenerCore<float, float, FloatOptions>(target, get, set, end, duration, (a, b, t) => a + (b - a) * t, (a, b) => a + b, (a, b) => Math.Abs(b - a));

        internal static TweenerCore<Vector2, Vector2, VectorOptions> V2(UnityEngine.Object target, Func<Vector2> get, Action<Vector2> set, Vector2 end, float duration) =>
            new TweenerCore<Vector2, Vector2, VectorOptions>(target, get, set, end, duration, (a, b, t) => new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t), (a, b) => a + b, Vector2.Distance);

        internal static TweenerCore<Vector3, Vector3, VectorOptions> V3(UnityEngine.Object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration) =>
            new TweenerCore<Vector3, Vector3, VectorOptions>(target, get, set, end, duration, Lerp3, Add3, Distance3);

        internal static Vector3 Lerp3(Vector3 a, Vector3 b, float t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);

        internal static Vector3 Add3(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        internal static float Distance3(Vector3 a, Vector3 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

        /// <summary>A fade moves only the alpha of the colour the target has at that moment.</summary>
        internal static TweenerCore<Color, Color, ColorOptions> Fade(UnityEngine.Object target, Func<Color> get, Action<Color> set, float end, float duration) =>
            new TweenerCore<Color, Color, ColorOptions>(target, get, set, new Color(0, 0, 0, end), duration,
                (a, b, t) =>
                {
                    var c = get();
                    c.a = a.a + (b.a - a.a) * t;
                    return c;
                },
                (a, b) => new Color(a.r, a.g, a.b, a.a + b.a), (a, b) => Math.Abs(b.a - a.a));
    }

    public static class DOTweenModuleAudio
    {
        public static TweenerCore<float, float, FloatOptions> DOFade(this AudioSource target, float endValue, float duration) =>
            Make.Float(target, () => target.volume, v => target.volume = v, endValue, duration);
    }

    public static class DOTweenModuleUI
    {
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Graphic target, float endValue, float duration) =>
            Make.Fade(target, () => target.color, c => target.color = c, endValue, duration);

        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Image target, float endValue, float duration) =>
            DOFade((Graphic)target, endValue, duration);

        public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup target, float endValue, float duration) =>
            Make.Float(target, () => target.alpha, v => target.alpha = v, endValue, duration);

        /// <summary>
        /// snapping is ignored here and in the X, Y and size variants below, so values are never
        /// rounded; DOTween rounds them to whole numbers when snapping is true.
        /// </summary>
        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) =>
            Make.V2(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration);

        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false) =>
            Make.V2(target, () => target.anchoredPosition, v => target.anchoredPosition = new Vector2(v.x, target.anchoredPosition.y), new Vector2(endValue, 0), duration);

        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false) =>
            Make.V2(target, () => target.anchoredPosition, v => target.anchoredPosition = new Vector2(target.anchoredPosition.x, v.y), new Vector2(0, endValue), duration);

        public static TweenerCore<Vector2, Vector2, VectorOptions> DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false) =>
            Make.V2(target, () => target.sizeDelta, v => target.sizeDelta = v, endValue, duration);
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// vibrato, randomness and snapping are not read in this stub: each frame adds a fresh
        /// random offset of up to strength on x and y, shrinking to nothing by the end when fadeOut
        /// is set, whereas DOTween builds the shake from vibrato and randomness.
        /// </summary>
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            var shake = new TweenerCore<Vector3, Vector3, VectorOptions>(target, () => target.localPosition, v => target.localPosition = v, Vector3.zero, duration,
                (a, b, t) => t >= 1 ? a : Make.Add3(a, new Vector3(UnityEngine.Random.Range(-strength, strength) * (fadeOut ? 1 - t : 1), UnityEngine.Random.Range(-strength, strength) * (fadeOut ? 1 - t : 1), 0)),
                Make.Add3, Make.Distance3);
            shake.relative = true;
            shake.ease = Ease.Linear;
            return shake;
        }

        /// <summary>
        /// mode is not read in this stub; the Euler angles are interpolated directly, whereas
        /// DOTween uses the mode to choose between a path kept within 360 degrees and one that may
        /// go beyond it.
        /// </summary>
        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            new TweenerCore<Quaternion, Vector3, QuaternionOptions>(target, () => target.localRotation.eulerAngles, v => target.localRotation = Quaternion.Euler(v.x, v.y, v.z), endValue, duration, Make.Lerp3, Make.Add3, Make.Distance3);

        /// <summary>
        /// snapping is ignored in this and the X and Y variants, so there is none of the rounding
        /// that DOTween does when it is set.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            Make.V3(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false) =>
            Make.V3(target, () => target.localPosition, v => target.localPosition = new Vector3(v.x, target.localPosition.y, target.localPosition.z), new Vector3(endValue, 0, 0), duration);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
            Make.V3(target, () => target.localPosition, v => target.localPosition = new Vector3(target.localPosition.x, v.y, target.localPosition.z), new Vector3(0, endValue, 0), duration);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration) =>
            Make.V3(target, () => target.localScale, v => target.localScale = v, endValue, duration);
    }

    public static class TweenExtensions
    {
        public static YieldInstruction WaitForCompletion(this Tween t) => new TweenWait(t);

        public static bool IsActive(this Tween t) => t != null && t.Active;

        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.Active) return;
            if (complete) t.Complete();
            t.killed = true;
            (t as Sequence)?.KillChildren();
            TweenManager.Remove(t);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static Sequence Append(this Sequence s, Tween t)
        {
            s.Insert(s.End, t);
            return s;
        }

        public static Sequence Join(this Sequence s, Tween t)
        {
            s.Insert(s.LastStart, t);
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            s.AddCallback(callback);
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s.AddInterval(interval);
            return s;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onStart = action;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops;
            return t;
        }

        public static T SetRelative<T>(this T t) where T : Tween => SetRelative(t, true);

        public static T SetRelative<T>(this T t, bool isRelative) where T : Tween
        {
            t.relative = isRelative;
            return t;
        }

        public static T SetSpeedBased<T>(this T t) where T : Tween
        {
            t.speedBased = true;
            return t;
        }

        public static TweenerCore<Color, Color, ColorOptions> From(this TweenerCore<Color, Color, ColorOptions> t, float fromAlphaValue, bool setImmediately = true, bool isRelative = false)
        {
            t.SetFrom(new Color(0, 0, 0, fromAlphaValue), setImmediately, isRelative);
            return t;
        }

        public static TweenerCore<T1, T2, TPlugOptions> From<T1, T2, TPlugOptions>(this TweenerCore<T1, T2, TPlugOptions> t, T2 fromValue, bool setImmediately = true, bool isRelative = false)
            where TPlugOptions : struct, IPlugOptions
        {
            t.SetFrom(fromValue, setImmediately, isRelative);
            return t;
        }
    }
}
