using System;

namespace Ui.Utils
{
    /// <summary>
    /// Turns a value between a minimum and a maximum into a number of filled steps of a bar.
    /// </summary>
    public static class StepsValueCalculator
    {
        /// <summary>
        /// Steps filled, rounded up and kept between 0 and stepsCount: 5 of 0..10 in 6 steps is 3.
        /// </summary>
        public static int Execute(int value, int maxValue, int stepsCount, int minValue)
        {
            if (maxValue <= minValue) return value >= maxValue ? stepsCount : 0;
            var steps = (int) Math.Ceiling((double) (value - minValue) * stepsCount / (maxValue - minValue));
            return Math.Max(0, Math.Min(stepsCount, steps));
        }
    }
}
