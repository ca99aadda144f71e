// Stand-in for DOTween: settings, control and shortcut extensions (called members only).
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween { if (t != null) t.delay = delay; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { if (t != null) t.id = id; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (t != null) t.ease = ease; return t; }
        /// <summary>
        /// Takes effect even after the tween has started, changing its length mid-play, whereas
        /// DOTween ignores SetLoops on a tween that has already started.
        /// </summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween { if (t != null) t.loops = loops == 0 ? 1 : loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { if (t != null) t.loopType = loopType; return t.SetLoops(loops); }
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween { if (t != null) t.relative = isRelative; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { if (t != null) t.independentUpdate = isIndependentUpdate; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onUpdate = action; return t; }
        public static T From<T>(this T t) where T : Tweener { if (t != null) t.SetFrom(); return t; }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active) return;
            if (complete) t.Complete();
            t.Kill();
        }

        public static void Rewind(this Tween t, bool includeDelay = true) { if (t != null && t.active) t.Rewind(includeDelay); }
        public static bool IsPlaying(this Tween t) { return t != null && t.active && t.playing && !t.completed; }
    }

    public static class ShortcutExtensions
    {
        internal static Vector3 Lerp(Vector3 a, Vector3 b, float p) { return new Vector3(a.x + (b.x - a.x) * p, a.y + (b.y - a.y) * p, a.z + (b.z - a.z) * p); }
        internal static Vector3 Add(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        static Vector2 Lerp2(Vector2 a, Vector2 b, float p) { return new Vector2(a.x + (b.x - a.x) * p, a.y + (b.y - a.y) * p); }
        static Color LerpC(Color a, Color b, float p) { return new Color(a.r + (b.r - a.r) * p, a.g + (b.g - a.g) * p, a.b + (b.b - a.b) * p, a.a + (b.a - a.a) * p); }
        static float Angle(float from, float to) { float d = (to - from) % 360f; return d > 180f ? d - 360f : d < -180f ? d + 360f : d; }

        static Tweener V3(object target, DOGetter<Vector3> get, DOSetter<Vector3> set, Vector3 end, float duration)
        {
            return DOTween.Make(target, get, set, end, duration, Lerp, Add);
        }

        static Tweener V2(object target, DOGetter<Vector2> get, DOSetter<Vector2> set, Vector2 end, float duration)
        {
            return DOTween.Make(target, get, set, end, duration, Lerp2, (a, b) => new Vector2(a.x + b.x, a.y + b.y));
        }

        static Tweener Col(object target, DOGetter<Color> get, DOSetter<Color> set, Color end, float duration)
        {
            return DOTween.Make(target, get, set, end, duration, LerpC, (a, b) => new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a));
        }

        // One axis (0 x, 1 y, 2 z) of a Vector3 property.
        static Tweener Axis(object target, DOGetter<Vector3> get, DOSetter<Vector3> set, int axis, float end, float duration)
        {
            return DOTween.Float(target, () => { var v = get(); return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }, f =>
            {
                var v = get();
                if (axis == 0) v.x = f; else if (axis == 1) v.y = f; else v.z = f;
                set(v);
            }, end, duration);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) { return V3(target, () => target.position, v => target.position = v, endValue, duration); }
        public static Tweener DOMoveY(this Transform target, float endValue, float duration) { return Axis(target, () => target.position, v => target.position = v, 1, endValue, duration); }
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) { return V3(target, () => target.localPosition, v => target.localPosition = v, endValue, duration); }
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) { return Axis(target, () => target.localPosition, v => target.localPosition = v, 0, endValue, duration); }
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) { return Axis(target, () => target.localPosition, v => target.localPosition = v, 1, endValue, duration); }
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) { return V3(target, () => target.localScale, v => target.localScale = v, endValue, duration); }
        public static Tweener DOScale(this Transform target, float endValue, float duration) { return target.DOScale(new Vector3(endValue, endValue, endValue), duration); }
        public static Tweener DOScaleX(this Transform target, float endValue, float duration) { return Axis(target, () => target.localScale, v => target.localScale = v, 0, endValue, duration); }

        // Fast: each Euler angle turns the short way round.
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            // The mode argument is ignored: every mode turns the shortest way per axis, whereas
            // DOTween also honours FastBeyond360, WorldAxisAdd and LocalAxisAdd.
            return DOTween.Make(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration,
                (a, b, p) => new Vector3(a.x + Angle(a.x, b.x) * p, a.y + Angle(a.y, b.y) * p, a.z + Angle(a.z, b.z) * p), Add);
        }

        // The scale swings by punch, vibrato times, shrinking to rest at its start.
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            return DOTween.Make(target, () => target.localScale, v => target.localScale = v, punch, duration, (a, b, p) =>
            {
                float w = (float)Math.Sin(p * Math.PI * vibrato) * (1f - p);
                if (w < 0f) w *= elasticity;
                return new Vector3(a.x + b.x * w, a.y + b.y * w, a.z + b.z * w);
            }, (a, b) => b).SetEase(Ease.Linear);
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration) { return V2(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration); }
        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration) { return DOTween.Float(target, () => target.anchoredPosition.x, f => { var v = target.anchoredPosition; v.x = f; target.anchoredPosition = v; }, endValue, duration); }
        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration) { return DOTween.Float(target, () => target.anchoredPosition.y, f => { var v = target.anchoredPosition; v.y = f; target.anchoredPosition = v; }, endValue, duration); }

        public static Tweener DOColor(this Graphic target, Color endValue, float duration) { return Col(target, () => target.color, c => target.color = c, endValue, duration); }
        public static Tweener DOFade(this Graphic target, float endValue, float duration) { return DOTween.Float(target, () => target.color.a, a => { var c = target.color; c.a = a; target.color = c; }, endValue, duration); }
        public static Tweener DOColor(this Material target, Color endValue, float duration) { return Col(target, () => target.color, c => target.color = c, endValue, duration); }
        public static Tweener DOFade(this Material target, float endValue, float duration) { return DOTween.Float(target, () => target.color.a, a => { var c = target.color; c.a = a; target.color = c; }, endValue, duration); }
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) { return DOTween.Float(target, () => target.alpha, a => target.alpha = a, endValue, duration); }
        public static Tweener DOValue(this Slider target, float endValue, float duration) { return DOTween.Float(target, () => target.value, f => target.value = f, endValue, duration); }
        public static Tweener DONormalizedPos(this ScrollRect target, Vector2 endValue, float duration) { return V2(target, () => target.normalizedPosition, v => target.normalizedPosition = v, endValue, duration); }

        // Sends every tween of the target to its end; returns how many.
        public static int DOComplete(this Component target, bool withCallbacks = false) { return DOTween.Complete(target, withCallbacks); }
        public static int DOComplete(this Material target, bool withCallbacks = false) { return DOTween.Complete(target, withCallbacks); }
    }
}
