// A small working replacement for DOTween (not the real one), written from its callers in src/:
// tweens that take their start value when they start, move their target over their duration as
// frames pass, and end exactly on their end value; sequences that play their tweens on one timeline.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum RotateMode { Fast, FastBeyond360 }
    public enum LoopType { Yoyo }
    public enum LogBehaviour { ErrorsOnly }

    public static class DOTween
    {
        static DOTweenComponent runner;

        public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null) => Runner();

        public static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration) =>
            Play(new Tweener(getter, setter, endValue, duration));

        public static Sequence Sequence() => Play(new Sequence());

        static T Play<T>(T tween) where T : Tween
        {
            Runner().tweens.Add(tween);
            return tween;
        }

        internal static void Nest(Tween tween) => Runner().tweens.Remove(tween);

        // The hidden object that plays the tweens, made on first use and again in a new scene.
        static DOTweenComponent Runner()
        {
            if (runner == null || !Engine.objects.Contains(runner.gameObject))
                runner = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
            return runner;
        }
    }

    public class DOTweenComponent : MonoBehaviour
    {
        internal readonly List<Tween> tweens = new List<Tween>();

        void Update()
        {
            foreach (Tween tween in tweens.ToArray())
                if (tween.Advance(Time.deltaTime)) tweens.Remove(tween);
        }
    }

    public abstract class Tween
    {
        internal float duration;
        internal bool relative, started;
        int loops = 1;
        bool yoyo;
        float elapsed;

        public Tween SetRelative()
        {
            relative = true;
            return this;
        }

        // -1 loops for ever.
        public Tween SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            yoyo = loopType == LoopType.Yoyo;
            return this;
        }

        internal float FullDuration => loops < 0 ? float.PositiveInfinity : duration * loops;

        internal bool Advance(float deltaTime) => Goto(elapsed += deltaTime);

        // Puts the tween at a time on its own timeline; true once it is complete.
        internal bool Goto(float time)
        {
            if (!started)
            {
                started = true;
                Begin();
            }
            bool complete = time >= FullDuration;
            int loop = complete ? loops - 1 : duration > 0f ? (int)(time / duration) : 0;
            float progress = complete || duration <= 0f ? 1f : time / duration - loop;
            Apply(yoyo && loop % 2 == 1 ? 1f - progress : progress);
            return complete;
        }

        protected abstract void Begin();
        protected abstract void Apply(float progress);
    }

    public class Tweener : Tween
    {
        readonly Func<Vector3> getter;
        readonly Action<Vector3> setter;
        readonly Vector3 endValue;
        internal RotateMode? rotateMode;
        Vector3 start, target, change;

        internal Tweener(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
        }

        protected override void Begin()
        {
            start = getter();
            target = relative ? start + endValue : endValue;
            change = target - start;
            // Fast takes the shortest way round on each axis; FastBeyond360 the whole turn asked for.
            if (rotateMode == RotateMode.Fast)
                for (int i = 0; i < 3; i++)
                    change[i] = ((change[i] % 360f) + 540f) % 360f - 180f;
        }

        protected override void Apply(float progress) => setter(progress >= 1f ? target : start + change * progress);
    }

    public class Sequence : Tween
    {
        readonly List<(float at, Tween tween)> parts = new List<(float, Tween)>();
        float lastAt;

        public Sequence Append(Tween tween) => Insert(duration, tween);

        // Beside the tween added last.
        public Sequence Join(Tween tween) => Insert(lastAt, tween);

        public Sequence Insert(float atPosition, Tween tween)
        {
            DOTween.Nest(tween);
            parts.Add((atPosition, tween));
            lastAt = atPosition;
            duration = Math.Max(duration, atPosition + tween.FullDuration);
            return this;
        }

        public float Duration() => FullDuration;

        protected override void Begin() { }

        // A part starts when the timeline first reaches it, and goes back to its start when played backwards.
        protected override void Apply(float progress)
        {
            float time = progress * duration;
            foreach ((float at, Tween tween) in parts)
                if (time >= at || tween.started) tween.Goto(Math.Max(0f, time - at));
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform transform, Vector3 endValue, float duration, bool snapping = false) =>
            DOTween.To(() => transform.position, v => transform.position = v, endValue, duration);

        public static Tweener DOMoveX(this Transform transform, float endValue, float duration, bool snapping = false) =>
            Axis(() => transform.position, v => transform.position = v, 0, endValue, duration);

        public static Tweener DOMoveY(this Transform transform, float endValue, float duration, bool snapping = false) =>
            Axis(() => transform.position, v => transform.position = v, 1, endValue, duration);

        public static Tweener DOScaleY(this Transform transform, float endValue, float duration) =>
            Axis(() => transform.localScale, v => transform.localScale = v, 1, endValue, duration);

        public static Tweener DORotate(this Transform transform, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Tweener tweener = DOTween.To(() => transform.eulerAngles, v => transform.rotation = Quaternion.Euler(v), endValue, duration);
            tweener.rotateMode = mode;
            return tweener;
        }

        // This stand-in has no parents, so local and world rotations are one.
        public static Tweener DOLocalRotate(this Transform transform, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            transform.DORotate(endValue, duration, mode);

        // Tweens one axis of a vector and leaves the others to whatever else moves them.
        static Tweener Axis(Func<Vector3> getter, Action<Vector3> setter, int axis, float endValue, float duration) =>
            DOTween.To(() => new Vector3(getter()[axis], 0f, 0f), v =>
            {
                Vector3 now = getter();
                now[axis] = v.x;
                setter(now);
            }, new Vector3(endValue, 0f, 0f), duration);
    }
}
