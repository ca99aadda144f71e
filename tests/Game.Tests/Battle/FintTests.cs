/*
 * Pins the fint arithmetic that battle damage and timers rely on: products with fractional
 * factors, rounding up with Ceil, conversion with ToInt, and subtraction and comparison below
 * zero. Values are parsed from decimal strings or built from ints, so the results compare exactly.
 */
using DeterministicSimulation;
using Xunit;

namespace Game.Tests.Battle
{
    public class FintTests
    {
        /// <summary>
        /// Short helper that parses a decimal string into a fint.
        /// </summary>
        private static fint F(string text) { return fint.CreateFromString(text); }

        [Fact]
        public void DamageWithMultipliersRoundsUpTheSameWayEveryTime()
        {
            // BaseDamageOnAnswerSystem: (damage * multiplier * weakness).Ceil().ToInt()
            Assert.Equal(7, (fint.CreateFromInt(5) * fint.one * F("1.3")).Ceil().ToInt());
            // 10 × 2 × 1.3 comes to exactly 26 with no leftover fraction, as the next line checks,
            // so Ceil leaves it at 26 rather than 27.
            Assert.Equal(26, (fint.CreateFromInt(10) * fint.two * F("1.3")).Ceil().ToInt());
            Assert.Equal(F("26"), fint.CreateFromInt(10) * fint.two * F("1.3"));
            // 5 × half = 2.5, which Ceil rounds up to 3.
            Assert.Equal(3, (fint.CreateFromInt(5) * fint.half).Ceil().ToInt());
        }

        [Fact]
        public void TimersCountDownPastZeroAndCompareExactly()
        {
            // 0.2 − 0.3 gives exactly −0.1; the <= and >= pair below confirms there is no drift.
            var remaining = F("0.2") - F("0.3");
            Assert.Equal(F("-0.1"), remaining);
            Assert.True(remaining < fint.zero);
            Assert.True(remaining <= F("-0.1") && remaining >= F("-0.1"));
            // ToInt rounds −0.1 down to −1, while Ceil rounds it up to zero.
            Assert.Equal(-1, remaining.ToInt());
            Assert.Equal(fint.zero, remaining.Ceil());
            Assert.True(F("1.5") > fint.one && F("1.5") != fint.one);
        }
    }
}
