using System;

namespace Utils
{
    public static class Validations
    {
        /// <summary>
        /// Throws ArgumentException with the message when the condition does not hold.
        /// </summary>
        public static void CheckArgument(bool condition, string message)
        {
            if (!condition) throw new ArgumentException(message);
        }
    }
}
