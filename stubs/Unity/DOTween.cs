/*
 * Stand-in for DOTween: the tweens that the game's scripts start, advanced on Time.deltaTime from
 * the Update of a hidden object that survives scene loads. A tween whose target is destroyed stops.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T value);

    public class Tweener
    {
        internal UnityEngine.Object target;
        internal Func<Vector3> get;
        internal Action<Vector3> set;
        internal Vector3 start, end;
        internal float duration, elapsed, shake;
        internal int loops = 1;
        internal bool begun;
        TweenCallback onComplete;

        public Tweener OnComplete(TweenCallback action) { onComplete = action; return this; }

        // -1 loops for ever, each loop from the start value.
        public Tweener SetLoops(int loops) { this.loops = loops; return this; }

        // True once the tween is over.
        internal bool Step(float dt)
        {
            if (target is not null && !target) return true;
            if (!begun) { start = get(); begun = true; }
            elapsed += dt;
            float k = duration <= 0 ? 1 : Math.Min(1f, elapsed / duration);
            if (shake > 0)
                set(k >= 1 ? start : start + new Vector3(Offset(), Offset(), Offset()) * (shake * (1 - k)));
            else
                set(Vector3.Lerp(start, end, k));
            if (k < 1) return false;
            if (loops < 0 || --loops > 0) { elapsed = 0; return false; }
            if (onComplete != null) onComplete();
            return true;
        }

        float Offset() { return (float)(DOTween.random.NextDouble() * 2 - 1); }
    }

    public static class DOTween
    {
        internal static readonly System.Random random = new System.Random(0);
        static readonly List<Tweener> tweens = new List<Tweener>();
        static GameObject runner;

        internal static Tweener Add(Tweener t)
        {
            if (!runner)
            {
                runner = new GameObject("[DOTween]");
                runner.AddComponent<TweenRunner>();
                UnityEngine.Object.DontDestroyOnLoad(runner);
            }
            tweens.Add(t);
            return t;
        }

        internal static void Update()
        {
            foreach (var t in tweens.ToArray())
                if (t.Step(Time.deltaTime)) tweens.Remove(t);
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Add(new Tweener { get = () => getter(), set = v => setter(v), end = endValue, duration = duration });
        }
    }

    public class TweenRunner : MonoBehaviour
    {
        void Update() { DOTween.Update(); }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return DOTween.Add(new Tweener { target = t, get = () => t.localScale, set = v => t.localScale = v, end = endValue, duration = duration });
        }

        public static Tweener DOScale(this Transform t, float endValue, float duration)
        {
            return t.DOScale(Vector3.one * endValue, duration);
        }

        /// <summary>
        /// snapping is ignored here; DOLocalMoveY below does the same.
        /// </summary>
        public static Tweener DOMoveY(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return DOTween.Add(new Tweener
            {
                target = t, duration = duration, end = new Vector3(0, endValue, 0),
                get = () => new Vector3(0, t.position.y, 0),
                set = v => { var p = t.position; p.y = v.y; t.position = p; }
            });
        }

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return DOTween.Add(new Tweener
            {
                target = t, duration = duration, end = new Vector3(0, endValue, 0),
                get = () => new Vector3(0, t.localPosition.y, 0),
                set = v => t.localPosition.y = v.y
            });
        }

        // Random offsets of up to strength, fading out, and back to the start at the end.
        public static Tweener DOShakePosition(this Transform t, float duration, float strength = 1, int vibrato = 10,
            float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            // vibrato, randomness, snapping and fadeOut are ignored, so the shake always fades out
            // and its offsets are new on every frame.
            return DOTween.Add(new Tweener { target = t, get = () => t.position, set = v => t.position = v, duration = duration, shake = strength });
        }
    }
}
