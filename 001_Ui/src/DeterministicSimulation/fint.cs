using System;

namespace DeterministicSimulation
{
    /// <summary>
    /// Deterministic fixed-point number: a whole count of ten-thousandths in a long. Arithmetic uses
    /// only integers, so every machine gets the same results. Decimal text such as "1.3" is stored
    /// exactly, which keeps products like 20 × 1.3 = 26 whole.
    /// </summary>
    public struct fint : IEquatable<fint>
    {
        private const long Scale = 10000;

        public readonly long raw;

        public static readonly fint zero = new fint(0);
        public static readonly fint one = new fint(Scale);
        public static readonly fint two = new fint(2 * Scale);
        public static readonly fint half = new fint(Scale / 2);

        private fint(long raw)
        {
            this.raw = raw;
        }

        public static fint CreateFromInt(int value)
        {
            return new fint(value * Scale);
        }

        /// <summary>
        /// Parses decimal text ("1.3", "-0.25", "2") without going through float. Digits past the
        /// fourth decimal are dropped.
        /// </summary>
        public static fint CreateFromString(string text)
        {
            var s = text.Trim();
            var negative = s.StartsWith("-");
            if (negative || s.StartsWith("+"))
                s = s.Substring(1);
            var dot = s.IndexOf('.');
            var whole = dot < 0 ? s : s.Substring(0, dot);
            var fraction = (dot < 0 ? "" : s.Substring(dot + 1)) + "0000";
            var value = (whole.Length == 0 ? 0 : long.Parse(whole)) * Scale + long.Parse(fraction.Substring(0, 4));
            return new fint(negative ? -value : value);
        }

        /// <summary>
        /// Rounds through float, so the result may differ between machines: not for simulation
        /// values.
        /// </summary>
        public static fint CreateFromFloat_Warning(float value)
        {
            return new fint((long)Math.Round(value * (double)Scale));
        }

        /// <summary>
        /// Drops the fraction, rounding toward negative infinity.
        /// </summary>
        public int ToInt()
        {
            return (int)FloorDiv(raw);
        }

        public float ToFloat()
        {
            return (float)raw / Scale;
        }

        public fint Ceil()
        {
            return new fint(-FloorDiv(-raw) * Scale);
        }

        private static long FloorDiv(long value)
        {
            return value >= 0 ? value / Scale : -((-value + Scale - 1) / Scale);
        }

        public static fint operator +(fint a, fint b) { return new fint(a.raw + b.raw); }
        public static fint operator -(fint a, fint b) { return new fint(a.raw - b.raw); }
        public static fint operator *(fint a, fint b) { return new fint(a.raw * b.raw / Scale); }
        public static bool operator ==(fint a, fint b) { return a.raw == b.raw; }
        public static bool operator !=(fint a, fint b) { return a.raw != b.raw; }
        public static bool operator <(fint a, fint b) { return a.raw < b.raw; }
        public static bool operator >(fint a, fint b) { return a.raw > b.raw; }
        public static bool operator <=(fint a, fint b) { return a.raw <= b.raw; }
        public static bool operator >=(fint a, fint b) { return a.raw >= b.raw; }

        public bool Equals(fint other) { return raw == other.raw; }
        public override bool Equals(object obj) { return obj is fint && Equals((fint)obj); }
        public override int GetHashCode() { return raw.GetHashCode(); }
    }
}
