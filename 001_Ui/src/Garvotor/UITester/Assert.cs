using System.Collections.Generic;

namespace Garvotor.UITester
{
    /// <summary>
    /// Checks inside a UI test. A failed check calls the test's onFail (if any), then fails the test
    /// with a message.
    /// </summary>
    public static class Assert
    {
        public static void AreEqual<T>(T expected, T actual)
        {
            if (!EqualityComparer<T>.Default.Equals(expected, actual))
                throw new UITestFailure("expected " + Show(expected) + " but was " + Show(actual));
        }

        /// <summary>
        /// NaN and infinity are never close, so they fail.
        /// </summary>
        public static void AreApproximatelyEqual(float expected, float actual, float tolerance)
        {
            if (!(System.Math.Abs(expected - actual) <= tolerance))
                throw new UITestFailure("expected " + expected + " within " + tolerance + " but was " + actual);
        }

        /// <summary>
        /// A destroyed engine object counts as null.
        /// </summary>
        public static void IsNotNull(object value, System.Action onFail)
        {
            var engineObject = value as UnityEngine.Object;
            if (value != null && (ReferenceEquals(engineObject, null) || engineObject != null)) return;
            if (onFail != null) onFail();
            throw new UITestFailure("expected a value but was null");
        }

        public static void IsTrue(bool condition, System.Action onFail)
        {
            if (condition) return;
            if (onFail != null) onFail();
            throw new UITestFailure("expected true but was false");
        }

        private static string Show(object value)
        {
            return value == null ? "null" : value is string ? "\"" + value + "\"" : value.ToString();
        }
    }

    /// <summary>
    /// Thrown by a failed check; the runner reports its message as the reason.
    /// </summary>
    public class UITestFailure : System.Exception
    {
        public UITestFailure(string message) : base(message)
        {
        }
    }
}
