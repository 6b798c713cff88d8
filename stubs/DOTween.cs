// Stand-in for DOTween (DG.Tweening), which no registry serves: linear tweens of a float or a
// position, stepped once a frame by UnityEngine.Engine. Only the members src/ calls.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate T DOGetter<T>();
    public delegate void DOSetter<T>(T value);

    public class Tweener
    {
        internal Func<float, bool> step;
    }

    public static class DOTween
    {
        static readonly List<Tweener> running = new List<Tweener>();
        static DOTween() { Engine.AfterUpdate += Update; }

        internal static Tweener Run(Action<float> apply, float duration)
        {
            float elapsed = 0;
            Tweener t = new Tweener();
            t.step = dt =>
            {
                elapsed += dt;
                // Progress here is linear, unlike DOTween, whose default ease is OutQuad, so
                // midway values differ.
                float k = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
                apply(k);
                return k >= 1;
            };
            if (duration <= 0) t.step(0); else running.Add(t);
            return t;
        }
        static void Update()
        {
            foreach (Tweener t in running.ToArray())
                if (t.step(Time.deltaTime)) running.Remove(t);
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float start = getter();
            return Run(k => setter(start + (endValue - start) * k), duration);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration)
        {
            Vector3 start = t.position;
            return DOTween.Run(k => t.position = start + (endValue - start) * k, duration);
        }
        /// <summary>
        /// snapping is ignored here; DOTween rounds the value to whole numbers when it is true.
        /// </summary>
        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false)
        {
            float start = t.localPosition.x;
            return DOTween.Run(k => t.localPosition = new Vector3(start + (endValue - start) * k, t.localPosition.y, t.localPosition.z), duration);
        }
    }
}
