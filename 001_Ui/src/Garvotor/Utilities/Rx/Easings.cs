using System;

namespace Garvotor.Utilities.Rx
{
    /// <summary>
    /// Easing curves for RxTween: normalized time (0 to 1) in, eased progress out.
    /// </summary>
    public static class Easings
    {
        public static readonly Func<float, float> CubicOut = t => 1f - (1f - t) * (1f - t) * (1f - t);
        public static readonly Func<float, float> QuintOut = t => 1f - (float) Math.Pow(1f - t, 5);
    }
}
