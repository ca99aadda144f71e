/*
 * Puts reading the current date and time behind an interface.
 */
using System;

namespace Garvotor.Time
{
    public interface ITimeProvider
    {
        DateTime GetNow();
    }
}
