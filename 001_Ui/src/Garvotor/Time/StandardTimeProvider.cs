/*
 * Supplies the current time in UTC via DateTime.UtcNow.
 */
using System;

namespace Garvotor.Time {
    public class StandardTimeProvider : ITimeProvider {
        public DateTime GetNow() {
            return DateTime.UtcNow;
        }
    }
}
