// Stand-in for DOTween (namespace DG.Tweening), the tweening library: tweens run in the engine's
// frame loop (Engine.Tick), linear, on scaled time unless made time-scale independent.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LogBehaviour { Default, Verbose, ErrorsOnly }

    public interface IDOTweenInit
    {
        IDOTweenInit SetCapacity(int tweenersCapacity, int sequencesCapacity);
    }

    public class Tween
    {
        internal UnityEngine.Object target;
        internal float duration, elapsed;
        internal bool isIndependentUpdate, isPlaying = true, started;
        internal Func<Action<float>> startUp; // reads the start value, gives the setter for 0..1
        internal Action<float> apply;
        internal TweenCallback onComplete;

        // Sets the value for this share (0..1) of the tween, reading the start value first.
        internal void Goto(float share)
        {
            if (!started)
            {
                started = true;
                apply = startUp();
            }
            apply(share);
        }
    }

    public class Tweener : Tween { }

    public static class DOTween
    {
        public static bool defaultTimeScaleIndependent;
        public static LogBehaviour logBehaviour = LogBehaviour.ErrorsOnly;
        public static bool useSafeMode = true;
        static readonly List<Tween> tweens = new List<Tween>();

        static DOTween()
        {
            Engine.Tick += Update;
            Engine.OnReset += () => Clear(true);
        }

        class Initializer : IDOTweenInit
        {
            public IDOTweenInit SetCapacity(int tweenersCapacity, int sequencesCapacity)
            {
                if (tweens.Capacity < tweenersCapacity + sequencesCapacity)
                    tweens.Capacity = tweenersCapacity + sequencesCapacity;
                return this;
            }
        }

        /// <summary>
        /// recycleAllByDefault is ignored here, whereas DOTween stores it as the default for
        /// recycling tweens.
        /// </summary>
        public static IDOTweenInit Init(bool recycleAllByDefault = false, bool useSafeMode = true, LogBehaviour logBehaviour = LogBehaviour.ErrorsOnly)
        {
            DOTween.useSafeMode = useSafeMode;
            DOTween.logBehaviour = logBehaviour;
            if (logBehaviour == LogBehaviour.Verbose)
                Debug.Log("DOTween initialization (useSafeMode: " + useSafeMode + ", logBehaviour: " + logBehaviour + ")");
            return new Initializer();
        }

        // Kills every tween and, as the library does, brings the settings back to their defaults.
        public static void Clear(bool destroy = false)
        {
            tweens.Clear();
            defaultTimeScaleIndependent = false;
            logBehaviour = LogBehaviour.ErrorsOnly;
            useSafeMode = true;
        }

        /// <summary>
        /// PauseAll and PlayAll here return the count of every listed tween, whereas DOTween
        /// returns only how many it actually paused or played.
        /// </summary>
        public static int PauseAll()
        {
            foreach (Tween t in tweens) t.isPlaying = false;
            return tweens.Count;
        }

        public static int PlayAll()
        {
            foreach (Tween t in tweens) t.isPlaying = true;
            return tweens.Count;
        }

        internal static Tweener Make(Component target, float duration, Func<Action<float>> startUp)
        {
            Tweener t = new Tweener();
            t.target = target;
            t.duration = duration;
            t.startUp = startUp;
            t.isIndependentUpdate = defaultTimeScaleIndependent;
            tweens.Add(t);
            return t;
        }

        static void Update(float deltaTime, float unscaledDeltaTime)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!tweens.Contains(t) || !t.isPlaying) continue;
                if (t.target == null) // the target was destroyed: the tween ends quietly
                {
                    tweens.Remove(t);
                    continue;
                }
                t.elapsed += t.isIndependentUpdate ? unscaledDeltaTime : deltaTime;
                float share = t.duration <= 0f ? 1f : Math.Min(1f, t.elapsed / t.duration);
                t.Goto(share);
                if (share >= 1f)
                {
                    tweens.Remove(t);
                    Completed(t);
                }
            }
        }

        static void Completed(Tween t)
        {
            if (t.onComplete == null) return;
            if (!useSafeMode)
            {
                t.onComplete();
                return;
            }
            try { t.onComplete(); }
            catch (Exception e) { Debug.LogError("DOTween: an error inside an OnComplete callback: " + e); }
        }

        // Kills the tweens of a target; with complete they first jump to their end and call OnComplete.
        internal static int Kill(UnityEngine.Object target, bool complete)
        {
            List<Tween> found = tweens.FindAll(t => (object)t.target == (object)target);
            foreach (Tween t in found) tweens.Remove(t);
            if (complete)
            {
                foreach (Tween t in found)
                {
                    if (t.target == null) continue;
                    t.Goto(1f);
                    Completed(t);
                }
            }
            return found.Count;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        static Vector3 Lerp(Vector3 a, Vector3 b, float k)
        {
            return new Vector3(a.x + (b.x - a.x) * k, a.y + (b.y - a.y) * k, a.z + (b.z - a.z) * k);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Make(target, duration, () =>
            {
                Vector3 from = target.localScale;
                return k => target.localScale = Lerp(from, endValue, k);
            });
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.Make(target, duration, () =>
            {
                Vector3 from = target.position;
                return k => target.position = Lerp(from, endValue, k);
            });
        }

        public static Tweener DOFade(this Text target, float endValue, float duration)
        {
            return DOTween.Make(target, duration, () =>
            {
                float from = target.color.a;
                return k => { Color c = target.color; c.a = from + (endValue - from) * k; target.color = c; };
            });
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return DOTween.Make(target, duration, () =>
            {
                float from = target.color.a;
                return k => { Color c = target.color; c.a = from + (endValue - from) * k; target.color = c; };
            });
        }

        /// <summary>
        /// endValue is not clamped here, whereas DOTween first clamps a fill amount to 0..1.
        /// </summary>
        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            return DOTween.Make(target, duration, () =>
            {
                float from = target.fillAmount;
                return k => target.fillAmount = from + (endValue - from) * k;
            });
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }
    }
}
