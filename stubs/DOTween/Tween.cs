// Small working replacement for DOTween (DG.Tweening), written from its callers in src/Assets.
// A Tween moves one value from its start (read when the tween starts, after its delay) to its end,
// advanced each engine frame by DOTween's runner, with the ease, delay, loops and callbacks the scripts set.
using System;

namespace DG.Tweening
{
    public enum Ease { Linear, OutQuad, InCubic, OutCubic, InOutCubic, InOutQuad, InQuart, OutQuart, OutQuint, InExpo, OutBack, OutBounce }

    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { WorldAxisAdd }

    public class Tween
    {
        internal readonly object target;
        internal bool killed;
        readonly float duration;
        readonly Action begin;
        readonly Action<float> apply;
        float delay, elapsed;
        int loops = 1, loopsDone;
        LoopType loopType;
        Ease ease = Ease.OutQuad; // DOTween's default ease
        bool started;
        Action onStart, onComplete, onStepComplete;

        // begin reads the start value; apply sets the value at an eased position (0 = start, 1 = end exactly).
        internal Tween(object target, float duration, Action begin, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            this.apply = apply;
        }

        public Tween SetEase(Ease ease) { this.ease = ease; return this; }

        public Tween SetDelay(float delay) { this.delay = delay; return this; }

        // loops: number of cycles, -1 = forever.
        public Tween SetLoops(int loops, LoopType loopType = LoopType.Restart) { this.loops = loops; this.loopType = loopType; return this; }

        public Tween OnStart(Action action) { onStart = action; return this; }

        public Tween OnComplete(Action action) { onComplete = action; return this; }

        public Tween OnStepComplete(Action action) { onStepComplete = action; return this; }

        bool Backward { get { return loopType == LoopType.Yoyo && loopsDone % 2 == 1; } }

        internal void Advance(float dt)
        {
            if (delay > 0)
            {
                delay -= dt;
                if (delay > 0) return;
                dt = -delay;
            }
            if (!started)
            {
                started = true;
                begin();
                if (onStart != null) onStart();
            }
            elapsed += dt;
            while (elapsed >= duration)
            {
                elapsed -= duration;
                apply(Backward ? 0 : 1);
                loopsDone++;
                if (onStepComplete != null) onStepComplete();
                if (killed) return;
                if (loops != -1 && loopsDone >= loops)
                {
                    killed = true;
                    if (onComplete != null) onComplete();
                    return;
                }
            }
            float t = elapsed / duration;
            apply(Evaluate(Backward ? 1 - t : t));
        }

        // The standard (Penner) formulas of the eases the scripts name, t in 0..1.
        float Evaluate(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.OutQuad: return -t * (t - 2);
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: t -= 1; return t * t * t + 1;
                case Ease.InOutCubic: t *= 2; if (t < 1) return 0.5f * t * t * t; t -= 2; return 0.5f * (t * t * t + 2);
                case Ease.InOutQuad: t *= 2; if (t < 1) return 0.5f * t * t; t -= 1; return -0.5f * (t * (t - 2) - 1);
                case Ease.InQuart: return t * t * t * t;
                case Ease.OutQuart: t -= 1; return -(t * t * t * t - 1);
                case Ease.OutQuint: t -= 1; return t * t * t * t * t + 1;
                case Ease.InExpo: return t == 0 ? 0 : (float)Math.Pow(2, 10 * (t - 1));
                case Ease.OutBack: t -= 1; return t * t * (2.70158f * t + 1.70158f) + 1;
                default: // OutBounce
                    if (t < 1 / 2.75f) return 7.5625f * t * t;
                    if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                    t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
            }
        }
    }

    public static class TweenExtensions
    {
        // The scripts call Kill on Tween fields not set yet; as in DOTween, that does nothing.
        public static void Kill(this Tween t)
        {
            if (t != null) t.killed = true;
        }
    }
}
