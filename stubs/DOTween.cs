// A small working replacement for DOTween (DG.Tweening), written from the calls the game's
// scripts make: tweens and sequences that take their start value when they start, ease, loop and
// call back, advanced each frame by a hidden MonoBehaviour of the engine stand-in.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        OutQuad,
        OutExpo
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public delegate void TweenCallback();

    public class Tween
    {
        internal float delay, duration, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool unscaled, started, killed;
        internal TweenCallback onComplete;

        /// <summary>
        /// Advances a running tween by `seconds`; true once its last loop has ended.
        /// </summary>
        internal bool Advance(float seconds)
        {
            elapsed += seconds;
            if (elapsed < delay)
                return false;
            bool complete = Goto(elapsed - delay);
            if (complete)
                onComplete?.Invoke();
            return complete;
        }

        /// <summary>
        /// Shows the tween as it stands `time` seconds after its delay; true past its last loop.
        /// </summary>
        internal bool Goto(float time)
        {
            if (!started)
            {
                started = true;
                Startup();
            }
            int loop = duration > 0 ? (int)(time / duration) : Math.Max(loops, 1);
            bool complete = loops >= 0 && loop >= loops;
            if (complete)
                loop = loops - 1;
            Render(loop, complete ? duration : time - loop * duration);
            return complete;
        }

        internal virtual void Startup() { }

        internal virtual void Render(int loop, float position) { }
    }

    /// <summary>
    /// One value, kept as a Vector3, eased from where it stood when the tween started.
    /// </summary>
    public class Tweener : Tween
    {
        readonly Func<Vector3> getter;
        readonly Action<Vector3> setter;
        readonly Vector3 endValue;
        Vector3 startValue;

        internal Tweener(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            DOTween.Add(this);
        }

        internal override void Startup() => startValue = getter();

        internal override void Render(int loop, float position)
        {
            float t = duration > 0 ? position / duration : 1;
            if (loopType == LoopType.Yoyo && loop % 2 == 1)
                t = 1 - t;
            setter(Vector3.Lerp(startValue, endValue, Evaluate(t)));
        }

        float Evaluate(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.OutQuad: return 1 - (1 - t) * (1 - t);
                default: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
            }
        }
    }

    /// <summary>
    /// Tweens and callbacks placed on one timeline; each loop of a Restart sequence rewinds its
    /// tweens to their start values.
    /// </summary>
    public class Sequence : Tween
    {
        readonly List<(float at, Tween tween, TweenCallback callback)> items = new List<(float, Tween, TweenCallback)>();
        float lastInsert, lastPosition = -1;
        int lastLoop;

        internal Sequence() => DOTween.Add(this);

        public Sequence Append(Tween tween) => Insert(duration, tween, null);
        public Sequence Join(Tween tween) => Insert(lastInsert, tween, null);
        public Sequence AppendCallback(TweenCallback callback) => Insert(duration, null, callback);

        Sequence Insert(float at, Tween tween, TweenCallback callback)
        {
            if (tween != null)
            {
                DOTween.Remove(tween);
                duration = Math.Max(duration, at + tween.duration);
            }
            items.Add((at, tween, callback));
            lastInsert = at;
            return this;
        }

        /// <summary>
        /// loopType is never read here, so a Yoyo sequence restarts on every loop in this stub,
        /// whereas DOTween plays a Yoyo sequence's odd loops backwards.
        /// </summary>
        internal override void Render(int loop, float position)
        {
            for (; lastLoop < loop; lastLoop++)
            {
                Play(lastPosition, duration);
                lastPosition = -1;
                for (int i = items.Count - 1; i >= 0; i--)
                    if (items[i].tween != null && items[i].tween.started)
                        items[i].tween.Goto(0);
            }
            Play(lastPosition, position);
            lastPosition = position;
        }

        void Play(float from, float to)
        {
            foreach (var (at, tween, callback) in items)
            {
                if (tween != null && at <= to && from < at + tween.duration)
                    tween.Goto(to - at);
                if (callback != null && from < at && at <= to)
                    callback();
            }
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static Runner runner;

        public static Sequence Sequence() => new Sequence();

        internal static void Add(Tween tween)
        {
            if (runner == null)
            {
                var go = new GameObject();
                go.name = "[DOTween]";
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<Runner>();
            }
            tweens.Add(tween);
        }

        internal static void Remove(Tween tween) => tweens.Remove(tween);

        class Runner : MonoBehaviour
        {
            void Update()
            {
                foreach (var tween in tweens.ToArray())
                    if (tween.killed || tween.Advance(tween.unscaled ? Time.unscaledDeltaTime : Time.deltaTime))
                        tweens.Remove(tween);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this Image target, float endValue, float duration) =>
            new Tweener(() => new Vector3(target.color.a, 0, 0), v => target.color = new Color(target.color.r, target.color.g, target.color.b, v.x), new Vector3(endValue, 0, 0), duration);

        public static Tweener DOFillAmount(this Image target, float endValue, float duration) =>
            new Tweener(() => new Vector3(target.fillAmount, 0, 0), v => target.fillAmount = v.x, new Vector3(endValue, 0, 0), duration);

        public static Tweener DOScale(this Transform target, float endValue, float duration) =>
            target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            new Tweener(() => target.localScale, v => target.localScale = v, endValue, duration);

        public static Tweener DOMoveX(this Transform target, float endValue, float duration) =>
            new Tweener(() => target.position, v => target.position = new Vector3(v.x, target.position.y, target.position.z), new Vector3(endValue, 0, 0), duration);

        public static Tweener DOMoveY(this Transform target, float endValue, float duration) =>
            new Tweener(() => target.position, v => target.position = new Vector3(target.position.x, v.y, target.position.z), new Vector3(0, endValue, 0), duration);
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T tween, Ease ease) where T : Tween { tween.ease = ease; return tween; }
        public static T SetDelay<T>(this T tween, float delay) where T : Tween { tween.delay = delay; return tween; }
        public static T SetUpdate<T>(this T tween, bool isIndependentUpdate) where T : Tween { tween.unscaled = isIndependentUpdate; return tween; }
        public static T SetLoops<T>(this T tween, int loops, LoopType loopType) where T : Tween { tween.loops = loops; tween.loopType = loopType; return tween; }
        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween { tween.onComplete = action; return tween; }

        /// <summary>Stops the tween where it stands, without OnComplete; nothing on null.</summary>
        public static void Kill(this Tween tween, bool complete = false)
        {
            // The complete argument is ignored in this stub; in DOTween, Kill(true) first moves
            // the tween to its end and fires OnComplete.
            if (tween != null)
                tween.killed = true;
        }
    }
}
