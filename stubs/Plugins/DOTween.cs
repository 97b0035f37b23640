// Stand-in for DOTween (DG.Tweening): tweens run on the Unity stand-in's frame loop, move their value
// from the start to the end value over their duration (after their delay), reach the end value and
// then call OnComplete. Sequences place tweens, intervals and callbacks on one timeline.
// Easing is applied as linear: only the end points matter to the callers. An exception in a tween's
// callback is logged (Debug.LogException) and the tween goes on, as DOTween does.
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);

    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo, InCirc, OutCirc, InOutCirc, InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce, Flash, InFlash, OutFlash, InOutFlash }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum UpdateType { Normal, Late, Fixed, Manual }

    public abstract class Tween
    {
        internal float duration, delay, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool autoKill = true, playing = true, started, ignoreTimeScale, inSequence;
        internal object id, target;
        internal TweenCallback onComplete, onUpdate, onKill, onStart, onStepComplete;
        public float timeScale = 1f;
        public bool active { get; internal set; } = true;
        internal bool completed;

        protected Tween() { DOTween.Add(this); }

        internal float FullDuration => loops < 0 ? float.PositiveInfinity : delay + duration * loops;

        internal abstract void Render(float loopPosition, bool backwards);

        /// <summary>Moves the tween to the given time (delay included) and fires its callbacks.</summary>
        internal void Goto(float time)
        {
            if (!active) return;
            elapsed = time;
            if (time < delay) return;
            if (!started)
            {
                started = true;
                DOTween.Call(onStart);
            }
            float t = time - delay;
            if (duration <= 0)
            {
                Render(1, false);
            }
            else
            {
                int loop = (int)(t / duration);
                bool finished = loops >= 0 && loop >= loops;
                if (finished) loop = loops - 1;
                float pos = finished ? duration : t - loop * duration;
                // LoopType.Incremental is handled as Restart in this stub: each loop starts again
                // from the captured start value. DOTween instead carries each Incremental loop on
                // from where the last one ended, adding the same change again.
                bool backwards = loopType == LoopType.Yoyo && loop % 2 == 1;
                Render(pos / duration, backwards);
            }
            DOTween.Call(onUpdate);
            if (!completed && time >= FullDuration)
            {
                completed = true;
                DOTween.Call(onStepComplete);
                DOTween.Call(onComplete);
                if (autoKill && !inSequence) KillTween();
            }
        }

        internal void Advance(float dt)
        {
            if (!active || !playing || completed) return;
            Goto(elapsed + dt * timeScale);
        }

        internal void KillTween(bool complete = false)
        {
            if (!active) return;
            if (complete && !completed) Goto(FullDuration);
            active = false;
            DOTween.Call(onKill);
            DOTween.Remove(this);
        }

        public void Complete() => Complete(false);

        public void Complete(bool withCallbacks)
        {
            if (!active || loops < 0) return;
            Goto(FullDuration);
        }

        public void Play() => playing = true;
        public void Pause() => playing = false;
        public void PlayForward() => playing = true;
        public void Restart()
        {
            completed = false;
            started = false;
            playing = true;
            Goto(0);
        }
        public void Rewind()
        {
            completed = false;
            playing = false;
            Render(0, false);
            elapsed = 0;
        }
        public bool IsActive() => active;
        public bool IsPlaying() => active && playing && !completed;
        public bool IsComplete() => completed;
        public float Duration(bool includeLoops = true) => includeLoops ? FullDuration - delay : duration;
        public YieldInstruction WaitForCompletion() => new WaitCondition(() => !active || completed);
    }

    public abstract class Tweener : Tween
    {
        internal bool isFrom, relative;
        public abstract Tweener From();
        internal virtual void ToSpeedBased() { }
    }

    public sealed class Sequence : Tween
    {
        private readonly List<(float at, Tween tween)> _items = new List<(float, Tween)>();
        private readonly List<(float at, TweenCallback cb)> _callbacks = new List<(float, TweenCallback)>();
        private float _lastEnd, _lastStart, _rendered = -1;

        private void Own(Tween t)
        {
            DOTween.Remove(t);
            t.inSequence = true;
        }

        internal Sequence AppendTween(Tween t)
        {
            Own(t);
            _lastStart = _lastEnd;
            _items.Add((_lastEnd, t));
            _lastEnd += t.FullDuration;
            duration = Math.Max(duration, _lastEnd);
            return this;
        }

        internal Sequence JoinTween(Tween t)
        {
            Own(t);
            _items.Add((_lastStart, t));
            duration = Math.Max(duration, _lastStart + t.FullDuration);
            return this;
        }

        internal Sequence InsertTween(float at, Tween t)
        {
            Own(t);
            _items.Add((at, t));
            duration = Math.Max(duration, at + t.FullDuration);
            return this;
        }

        internal Sequence AddInterval(float interval)
        {
            _lastEnd += interval;
            duration = Math.Max(duration, _lastEnd);
            return this;
        }

        internal Sequence AddCallback(float at, TweenCallback cb)
        {
            _callbacks.Add((at, cb));
            return this;
        }

        internal float End => _lastEnd;

        internal override void Render(float loopPosition, bool backwards)
        {
            float pos = (backwards ? 1 - loopPosition : loopPosition) * duration;
            foreach (var (at, tween) in _items)
                if (pos >= at) tween.Goto(Math.Min(pos - at, tween.FullDuration));
            foreach (var (at, cb) in _callbacks)
                if (at <= pos && at > _rendered) DOTween.Call(cb);
            _rendered = pos;
        }
    }

    public static class DOTween
    {
        private static readonly List<Tween> Running = new List<Tween>();
        private static bool _hooked;

        internal static void Add(Tween t)
        {
            if (!_hooked)
            {
                _hooked = true;
                EngineLoop.Frame += Update;
            }
            Running.Add(t);
        }

        internal static void Remove(Tween t) => Running.Remove(t);

        /// <summary>Calls a tween's callback; as DOTween does, an exception in it is logged and the tween goes on.</summary>
        internal static void Call(TweenCallback callback)
        {
            try
            {
                callback?.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        private static void Update(float dt)
        {
            foreach (var t in Running.ToList())
                t.Advance(t.ignoreTimeScale ? Time.unscaledDeltaTime : dt);
        }

        public static Sequence Sequence() => new Sequence();

        public static TweenerCore<T, T, NoOptions> To<T>(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration)
            => new TweenerCore<T, T, NoOptions>(getter, setter, endValue, duration);

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
            => new TweenerCore<float, float, FloatOptions>(getter, setter, endValue, duration);

        public static int Kill(object targetOrId, bool complete = false)
        {
            var list = Running.Where(t => Equals(t.target, targetOrId) || Equals(t.id, targetOrId)).ToList();
            foreach (var t in list) t.KillTween(complete);
            return list.Count;
        }

        public static int Complete(object targetOrId)
        {
            var list = Running.Where(t => Equals(t.target, targetOrId) || Equals(t.id, targetOrId)).ToList();
            foreach (var t in list) t.Complete();
            return list.Count;
        }

        public static void KillAll(bool complete = false)
        {
            foreach (var t in Running.ToList()) t.KillTween(complete);
        }

        internal static Tween[] Of(object target) => Running.Where(t => Equals(t.target, target)).ToArray();
    }

    /// <summary>DOVirtual: a call after a delay, as a sequence holding only that interval and callback.</summary>
    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
            => DOTween.Sequence().AppendInterval(delay).AppendCallback(callback).SetUpdate(ignoreTimeScale);
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { t.onStepComplete = action; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween => t;
        public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween => t;
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops == 0 ? 1 : loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loopType = loopType; return t.SetLoops(loops); }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.ignoreTimeScale = isIndependentUpdate; return t; }
        /// <summary>
        /// The update type is ignored in this stub, so Late, Fixed and Manual tweens all advance on
        /// the same frame loop. In DOTween a Manual tween moves only when DOTween.ManualUpdate is
        /// called.
        /// </summary>
        public static T SetUpdate<T>(this T t, UpdateType updateType, bool isIndependentUpdate = false) where T : Tween { t.ignoreTimeScale = isIndependentUpdate; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
        /// <summary>
        /// The GameObject is ignored in this stub, so the tween keeps running after that object is
        /// destroyed. DOTween by default kills a linked tween when its GameObject is destroyed.
        /// </summary>
        public static T SetLink<T>(this T t, GameObject gameObject) where T : Tween => t;
        /// <summary>
        /// The flag is stored but Render never reads it, so a relative tween still ends at the
        /// given value. In DOTween a relative tween ends at its start value plus the given value.
        /// </summary>
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tweener { t.relative = isRelative; return t; }
        public static T From<T>(this T t, bool isRelative) where T : Tweener { t.From(); return t; }
        /// <summary>The duration given is a speed in units per second: the tween lasts distance / speed.</summary>
        public static T SetSpeedBased<T>(this T t, bool isSpeedBased = true) where T : Tween { if (isSpeedBased && t is Tweener tw) tw.ToSpeedBased(); return t; }

        public static Sequence Append(this Sequence s, Tween t) => s.AppendTween(t);
        public static Sequence Join(this Sequence s, Tween t) => s.JoinTween(t);
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) => s.InsertTween(atPosition, t);
        public static Sequence AppendInterval(this Sequence s, float interval) => s.AddInterval(interval);
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) => s.AddCallback(s.End, callback);
        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback) => s.AddCallback(atPosition, callback);
    }

    public static class TweenExtensions
    {
        public static YieldInstruction WaitForCompletion(this Tween t, bool returnCustomYieldInstruction) => t.WaitForCompletion();

        /// <summary>Kills the tween (at its end when complete); a null tween, never made, is left alone.</summary>
        public static void Kill(this Tween t, bool complete = false) => t?.KillTween(complete);
    }

    /// <summary>The DO* shortcuts on Unity components.</summary>
    public static class ShortcutExtensions
    {
        private static TweenerCore<T, T, NoOptions> Make<T>(object target, DOGetter<T> get, DOSetter<T> set, T end, float duration)
            => (TweenerCore<T, T, NoOptions>)new TweenerCore<T, T, NoOptions>(get, set, end, duration).SetTarget(target);

        /// <summary>
        /// Snapping is ignored in every shortcut of this stub: values are never rounded to whole
        /// numbers, unlike DOTween, which rounds them when snapping is true.
        /// </summary>
        public static Tweener DOMove(this Transform t, Vector3 end, float duration, bool snapping = false) => Make(t, () => t.position, v => t.position = v, end, duration);
        public static Tweener DOMoveX(this Transform t, float end, float duration, bool snapping = false) => Make(t, () => t.position.x, v => t.position = new Vector3(v, t.position.y, t.position.z), end, duration);
        public static Tweener DOMoveY(this Transform t, float end, float duration, bool snapping = false) => Make(t, () => t.position.y, v => t.position = new Vector3(t.position.x, v, t.position.z), end, duration);
        public static Tweener DOLocalMove(this Transform t, Vector3 end, float duration, bool snapping = false) => Make(t, () => t.localPosition, v => t.localPosition = v, end, duration);
        public static Tweener DOLocalMoveX(this Transform t, float end, float duration, bool snapping = false) => Make(t, () => t.localPosition.x, v => t.localPosition = new Vector3(v, t.localPosition.y, t.localPosition.z), end, duration);
        public static Tweener DOLocalMoveY(this Transform t, float end, float duration, bool snapping = false) => Make(t, () => t.localPosition.y, v => t.localPosition = new Vector3(t.localPosition.x, v, t.localPosition.z), end, duration);
        public static Tweener DOScale(this Transform t, Vector3 end, float duration) => Make(t, () => t.localScale, v => t.localScale = v, end, duration);
        public static Tweener DOScale(this Transform t, float end, float duration) => t.DOScale(new Vector3(end, end, end), duration);
        /// <summary>
        /// The rotate mode is ignored and the Euler angles are lerped component by component. A
        /// turn from 350 to 10 degrees therefore sweeps 340 degrees back through 180, unlike
        /// DOTween's Fast mode, which takes the 20-degree shortest way.
        /// </summary>
        public static Tweener DORotate(this Transform t, Vector3 end, float duration, RotateMode mode = RotateMode.Fast) => Make(t, () => t.eulerAngles, v => t.eulerAngles = v, end, duration);
        public static Tweener DOLocalRotate(this Transform t, Vector3 end, float duration, RotateMode mode = RotateMode.Fast) => Make(t, () => t.localEulerAngles, v => t.localEulerAngles = v, end, duration);
        /// <summary>
        /// The punch, vibrato and elasticity are ignored: the tween runs from the current position
        /// to that same position, so nothing moves. DOTween pushes the object toward the punch and
        /// lets it spring back.
        /// </summary>
        public static Tweener DOPunchPosition(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f, bool snapping = false)
        {
            var start = t.localPosition;
            return Make(t, () => t.localPosition, v => t.localPosition = v, start, duration);
        }
        /// <summary>
        /// As with DOPunchPosition, the scale is tweened to its own start value, so it never
        /// changes in this stub. DOTween punches the scale out and back.
        /// </summary>
        public static Tweener DOPunchScale(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            var start = t.localScale;
            return Make(t, () => t.localScale, v => t.localScale = v, start, duration);
        }

        /// <summary>A jump: ends at the end value after the given number of jumps.</summary>
        public static Sequence DOJump(this Transform t, Vector3 end, float jumpPower, int numJumps, float duration, bool snapping = false)
            => (Sequence)DOTween.Sequence().Append(t.DOMove(end, duration)).SetTarget(t);
        /// <summary>
        /// Both jump shortcuts move in a straight line to the end value, ignoring jumpPower and
        /// numJumps. DOTween moves the object in that many arcs of that height.
        /// </summary>
        public static Sequence DOLocalJump(this Transform t, Vector3 end, float jumpPower, int numJumps, float duration, bool snapping = false)
            => (Sequence)DOTween.Sequence().Append(t.DOLocalMove(end, duration)).SetTarget(t);

        public static Tweener DOAnchorPos(this RectTransform t, Vector2 end, float duration, bool snapping = false) => Make(t, () => t.anchoredPosition, v => t.anchoredPosition = v, end, duration);
        public static Tweener DOAnchorPosX(this RectTransform t, float end, float duration, bool snapping = false) => Make(t, () => t.anchoredPosition.x, v => t.anchoredPosition = new Vector2(v, t.anchoredPosition.y), end, duration);
        public static Tweener DOAnchorPosY(this RectTransform t, float end, float duration, bool snapping = false) => Make(t, () => t.anchoredPosition.y, v => t.anchoredPosition = new Vector2(t.anchoredPosition.x, v), end, duration);
        public static Tweener DOSizeDelta(this RectTransform t, Vector2 end, float duration, bool snapping = false) => Make(t, () => t.sizeDelta, v => t.sizeDelta = v, end, duration);
        /// <summary>
        /// Strength, vibrato, randomness and fadeOut are ignored, and the anchor stays still for
        /// the whole duration. DOTween shakes it first and only then returns it to the start.
        /// </summary>
        public static Tweener DOShakeAnchorPos(this RectTransform t, float duration, float strength = 100f, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
        {
            var start = t.anchoredPosition;
            return Make(t, () => t.anchoredPosition, v => t.anchoredPosition = v, start, duration);
        }

        public static Tweener DOFade(this CanvasGroup g, float end, float duration) => Make(g, () => g.alpha, v => g.alpha = v, end, duration);
        public static Tweener DOFade(this Graphic g, float end, float duration) => Make(g, () => g.color.a, v => g.color = new Color(g.color.r, g.color.g, g.color.b, v), end, duration);
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this SpriteRenderer g, float end, float duration)
            => (TweenerCore<Color, Color, ColorOptions>)new TweenerCore<Color, Color, ColorOptions>(() => g.color, v => g.color = new Color(g.color.r, g.color.g, g.color.b, v.a), new Color(g.color.r, g.color.g, g.color.b, end), duration).SetTarget(g);
        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Graphic g, Color end, float duration)
            => (TweenerCore<Color, Color, ColorOptions>)new TweenerCore<Color, Color, ColorOptions>(() => g.color, v => g.color = v, end, duration).SetTarget(g);
        public static TweenerCore<Color, Color, ColorOptions> DOColor(this SpriteRenderer g, Color end, float duration)
            => (TweenerCore<Color, Color, ColorOptions>)new TweenerCore<Color, Color, ColorOptions>(() => g.color, v => g.color = v, end, duration).SetTarget(g);
        public static Tweener DOFillAmount(this Image g, float end, float duration) => Make(g, () => g.fillAmount, v => g.fillAmount = v, end, duration);
        public static Tweener DOValue(this Slider s, float end, float duration, bool snapping = false) => Make(s, () => s.value, v => s.value = v, end, duration);

        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
        public static int DOComplete(this Component target, bool withCallbacks = false) => DOTween.Complete(target);
        public static int DORewind(this Component target, bool includeDelay = true)
        {
            var list = DOTween.Of(target);
            foreach (var t in list) t.Rewind();
            return list.Length;
        }
    }

    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    /// <summary>DOTween's UI module, called by its class name: a shake ends where it started.</summary>
    public static class DOTweenModuleUI
    {
        public static Tweener DOShakeAnchorPos(this RectTransform target, float duration, Vector2 strength, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
            => target.DOShakeAnchorPos(duration, strength.magnitude, vibrato, randomness, snapping, fadeOut);
    }
}

namespace DG.Tweening.Plugins.Options
{
    public interface IPlugOptions { }
    public struct NoOptions : IPlugOptions { }
    public struct FloatOptions : IPlugOptions { }
    public struct ColorOptions : IPlugOptions { }
    public struct VectorOptions : IPlugOptions { }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>A tween of one value between a start and an end value.</summary>
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct, IPlugOptions
    {
        private readonly DOGetter<T1> _getter;
        private readonly DOSetter<T1> _setter;
        private T1 _start;
        private T2 _end;
        private bool _captured;

        public TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration)
        {
            _getter = getter;
            _setter = setter;
            _end = endValue;
            this.duration = duration;
        }

        public T2 endValue => _end;

        public override Tweener From()
        {
            _start = (T1)(object)_end;
            _end = (T2)(object)_getter();
            _captured = true;
            _setter(_start);
            return this;
        }

        internal override void Render(float p, bool backwards)
        {
            if (!_captured)
            {
                _start = _getter();
                _captured = true;
            }
            if (backwards) p = 1 - p;
            _setter(p >= 1 ? (T1)(object)_end : p <= 0 ? _start : (T1)Lerp(_start, (T1)(object)_end, p));
        }

        internal override void ToSpeedBased()
        {
            object a = _getter(), b = _end;
            float distance = a switch
            {
                float f => Math.Abs((float)b - f),
                Vector2 v => Vector2.Distance(v, (Vector2)b),
                Vector3 v => Vector3.Distance(v, (Vector3)b),
                _ => duration
            };
            duration = duration > 0 ? distance / duration : 0;
        }

        private static object Lerp(T1 a, T1 b, float t)
        {
            switch (a)
            {
                case float f: return f + ((float)(object)b - f) * t;
                case int i: return (int)Math.Round(i + ((int)(object)b - i) * t);
                case long l: return (long)Math.Round(l + ((long)(object)b - l) * (double)t);
                case Vector2 v: return Vector2.Lerp(v, (Vector2)(object)b, t);
                case Vector3 v: return Vector3.Lerp(v, (Vector3)(object)b, t);
                case Color c: return Color.Lerp(c, (Color)(object)b, t);
                // A type not listed above, such as a Rect, keeps its start value until p reaches 1
                // and then jumps to the end value. DOTween moves a Rect smoothly.
                default: return t < 1 ? a : b;
            }
        }
    }
}
