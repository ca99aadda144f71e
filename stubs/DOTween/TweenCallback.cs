// Stand-in for DOTween: delegates and enums (called members only).
using System;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast }
    /// <summary>
    /// DOTween's own Ease has many more values and starts with Unset, so the numeric values here
    /// differ from DOTween's.
    /// </summary>
    public enum Ease { Linear, InQuad, OutQuad, InOutCubic, OutExpo, InBack, OutBounce }

    internal static class EaseCurve
    {
        public static float Eval(Ease e, float p)
        {
            if (p <= 0f) return 0f;
            if (p >= 1f) return 1f;
            switch (e)
            {
                case Ease.InQuad: return p * p;
                case Ease.OutQuad: return p * (2f - p);
                case Ease.InOutCubic: return p < 0.5f ? 4f * p * p * p : 1f - (float)Math.Pow(2f - 2f * p, 3) / 2f;
                case Ease.OutExpo: return 1f - (float)Math.Pow(2, -10f * p);
                case Ease.InBack: return 2.70158f * p * p * p - 1.70158f * p * p;
                case Ease.OutBounce:
                    if (p < 1f / 2.75f) return 7.5625f * p * p;
                    if (p < 2f / 2.75f) { p -= 1.5f / 2.75f; return 7.5625f * p * p + 0.75f; }
                    if (p < 2.5f / 2.75f) { p -= 2.25f / 2.75f; return 7.5625f * p * p + 0.9375f; }
                    p -= 2.625f / 2.75f; return 7.5625f * p * p + 0.984375f;
                default: return p;
            }
        }
    }
}
