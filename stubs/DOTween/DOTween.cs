// Small working replacement for DOTween (DG.Tweening), written from its callers in src/Assets.
// DOTween.To and the list of running tweens, advanced each frame by a behaviour on a hidden object,
// as DOTween does in Unity. When the engine drops that object (Engine.Reset), the old tweens go with it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        static List<Tween> tweens = new List<Tween>();
        static DOTweenRunner runner;

        public static Tween To(Func<int> getter, Action<int> setter, int endValue, float duration)
        {
            return Make(null, getter, setter, s => endValue, duration, (a, b, p) => (int)Math.Round(a + (b - a) * (double)p));
        }

        public static Tween To(Func<Color> getter, Action<Color> setter, Color endValue, float duration)
        {
            return Make(null, getter, setter, s => endValue, duration, Color.LerpUnclamped);
        }

        public static Tween To(Action<float> setter, float startValue, float endValue, float duration)
        {
            return Make(null, () => startValue, setter, s => endValue, duration, Lerp);
        }

        // A tween of target's value: the start comes from getter when the tween starts, the end from end(start).
        internal static Tween Make<T>(object target, Func<T> getter, Action<T> setter, Func<T, T> end, float duration, Func<T, T, float, T> lerp)
        {
            T from = default(T), to = default(T);
            Tween tween = new Tween(target, duration, () => { from = getter(); to = end(from); }, p => setter(p == 1 ? to : lerp(from, to, p)));
            if (runner == null)
            {
                tweens = new List<Tween>();
                runner = new GameObject("[DOTween]").AddComponent<DOTweenRunner>();
            }
            tweens.Add(tween);
            return tween;
        }

        internal static float Lerp(float a, float b, float p) { return a + (b - a) * p; }

        internal static void Kill(object target)
        {
            foreach (Tween t in tweens)
                if (t.target == target) t.killed = true;
        }

        // As DOTween's safe mode: an exception in one tween's callback is logged and the other tweens go on.
        internal static void Update(float dt)
        {
            foreach (Tween t in tweens.ToArray())
            {
                try
                {
                    if (!t.killed) t.Advance(dt);
                }
                catch (Exception e)
                {
                    Engine.Errors.Add(e);
                    Debug.LogException(e);
                }
            }
            tweens.RemoveAll(t => t.killed);
        }
    }

    class DOTweenRunner : MonoBehaviour
    {
        void Update()
        {
            DOTween.Update(Time.deltaTime);
        }
    }
}
