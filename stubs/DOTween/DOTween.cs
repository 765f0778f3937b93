// Stand-in for DOTween (DG.Tweening, DG.Tweening.Core): tweens that move, turn or change a value
// over time as the stand-in's frames go by. Only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening.Core;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public enum Ease { Unset, Linear, OutQuad, InOutQuad }
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public class Tween
    {
        internal float duration, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal Func<bool> alive = () => true;
        internal Action begin = () => { };
        internal Action<float> apply;
        internal bool started;
        public bool active { get; internal set; } = true;

        public void Kill(bool complete = false)
        {
            if (!active) return;
            if (complete) apply(1);
            active = false;
        }

        internal void Tick(float dt)
        {
            if (!alive()) { active = false; return; }
            if (!started) { started = true; begin(); }
            elapsed += dt;
            float t = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
            apply(Eased(t));
            if (t >= 1) active = false;
        }

        float Eased(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
                default: return 1 - (1 - t) * (1 - t);
            }
        }
    }
    public class Tweener : Tween { }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTween() { Host.Ticked += Tick; }

        static void Tick(float dt)
        {
            if (dt < 0) { tweens.Clear(); return; }
            foreach (Tween t in tweens.ToList()) if (t.active) t.Tick(dt);
            tweens.RemoveAll(t => !t.active);
        }

        internal static Tweener Add(float duration, Func<bool> alive, Action begin, Action<float> apply)
        {
            var t = new Tweener { duration = duration, alive = alive, begin = begin, apply = apply };
            tweens.Add(t);
            return t;
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float from = 0;
            return Add(duration, () => true, () => from = getter(), t => setter(from + (endValue - from) * t));
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// snapping is ignored here; DOTween rounds the tweened values to whole numbers when it is
        /// true.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = Vector3.zero;
            return DOTween.Add(duration, () => target != null, () => from = target.position,
                t => target.position = from + (endValue - from) * t);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Quaternion from = Quaternion.identity;
            return DOTween.Add(duration, () => target != null, () => from = target.localRotation, t =>
            {
                // The start rotation is used only for LocalAxisAdd here. The other modes set the
                // world rotation straight to endValue scaled by t, so the turn starts from zero,
                // not from the current rotation as it does in DOTween.
                if (mode == RotateMode.LocalAxisAdd) target.localRotation = from * Quaternion.Euler(endValue * t);
                else target.rotation = Quaternion.Euler(endValue * t);
            });
        }

        public static Tweener DOMove(this Rigidbody2D target, Vector2 endValue, float duration, bool snapping = false)
        {
            Vector2 from = Vector2.zero;
            return DOTween.Add(duration, () => target != null, () => from = target.position,
                t => target.position = from + (endValue - from) * t);
        }
    }
}
