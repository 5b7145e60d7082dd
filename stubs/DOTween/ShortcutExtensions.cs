// Small working replacement for DOTween (DG.Tweening), written from its callers in src/Assets.
// The DO... shortcuts the scripts call on transforms, sprite renderers and the camera; DOKill.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        // A tween of one float of target (a transform, renderer or camera) to endValue.
        static Tween Single(Component t, Func<float> get, Action<float> set, float endValue, float duration)
        {
            return DOTween.Make(t, get, set, s => endValue, duration, DOTween.Lerp);
        }

        static Tween Vector(Transform t, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> end, float duration)
        {
            return DOTween.Make(t, get, set, end, duration, Vector3.LerpUnclamped);
        }

        public static Tween DOMoveX(this Transform t, float endValue, float duration)
        {
            return Single(t, () => t.position.x, x => t.position = new Vector3(x, t.position.y, t.position.z), endValue, duration);
        }

        public static Tween DOLocalMoveX(this Transform t, float endValue, float duration)
        {
            return Single(t, () => t.localPosition.x, x => t.localPosition = new Vector3(x, t.localPosition.y, t.localPosition.z), endValue, duration);
        }

        public static Tween DOLocalMoveY(this Transform t, float endValue, float duration)
        {
            return Single(t, () => t.localPosition.y, y => t.localPosition = new Vector3(t.localPosition.x, y, t.localPosition.z), endValue, duration);
        }

        public static Tween DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return Vector(t, () => t.localScale, v => t.localScale = v, s => endValue, duration);
        }

        public static Tween DOScaleX(this Transform t, float endValue, float duration)
        {
            return Single(t, () => t.localScale.x, x => t.localScale = new Vector3(x, t.localScale.y, t.localScale.z), endValue, duration);
        }

        public static Tween DOScaleY(this Transform t, float endValue, float duration)
        {
            return Single(t, () => t.localScale.y, y => t.localScale = new Vector3(t.localScale.x, y, t.localScale.z), endValue, duration);
        }

        // Turns the rotation further by endValue (degrees) about the world axes (the scripts' only mode).
        public static Tween DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode)
        {
            return DOTween.Make(t, () => t.rotation, q => t.rotation = q, s => Quaternion.Euler(endValue) * s, duration, (a, b, p) => Quaternion.Euler(endValue * p) * a);
        }

        // Turns each angle the short way (within 180 degrees) to endValue.
        public static Tween DOLocalRotate(this Transform t, Vector3 endValue, float duration)
        {
            return Vector(t, () => new Vector3(Near(t.localEulerAngles.x, endValue.x), Near(t.localEulerAngles.y, endValue.y), Near(t.localEulerAngles.z, endValue.z)),
                v => t.localEulerAngles = v, s => endValue, duration);
        }

        static float Near(float angle, float to)
        {
            float d = to - angle;
            return to - (d - 360 * (float)Math.Floor((d + 180) / 360));
        }

        public static Tween DOFade(this SpriteRenderer r, float endValue, float duration)
        {
            return Single(r, () => r.color.a, a => r.color = new Color(r.color.r, r.color.g, r.color.b, a), endValue, duration);
        }

        public static Tween DOColor(this SpriteRenderer r, Color endValue, float duration)
        {
            return DOTween.Make(r, () => r.color, c => r.color = c, s => endValue, duration, Color.LerpUnclamped);
        }

        public static Tween DOOrthoSize(this Camera c, float endValue, float duration)
        {
            return Single(c, () => c.orthographicSize, s => c.orthographicSize = s, endValue, duration);
        }

        // Kills the tweens whose target is this component.
        public static void DOKill(this Component target)
        {
            // Returns nothing and takes no complete flag, unlike DOTween's DOKill, which returns
            // the number of tweens it killed.
            DOTween.Kill(target);
        }
    }
}
