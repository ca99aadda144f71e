using UnityEngine;

namespace Utils
{
    public static class ColorExtensions
    {
        /// <summary>
        /// Return the same color with a new alpha level
        /// </summary>
        public static Color WithAlpha(this Color color, float alpha)
        {
            return new Color(color.r, color.g, color.b, alpha);
        }

        /// <summary>
        /// Zero alpha keeps the colour, so fading from Transparent back to Opaque does not shift
        /// the hue.
        /// </summary>
        public static Color Transparent(this Color color)
        {
            return color.WithAlpha(0f);
        }
        public static Color Opaque(this Color color)
        {
            return color.WithAlpha(1f);
        }
    }
}
