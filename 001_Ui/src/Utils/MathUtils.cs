namespace Utils
{
    public static class MathUtils
    {
        /// <summary>
        /// The value kept within [min, max].
        /// </summary>
        public static int Clamp(int value, int min, int max)
        {
            return value < min ? min : value > max ? max : value;
        }

        /// <summary>
        /// The value kept within [0, 1].
        /// </summary>
        public static float Clamp01(this float value)
        {
            return value < 0f ? 0f : value > 1f ? 1f : value;
        }
    }
}
