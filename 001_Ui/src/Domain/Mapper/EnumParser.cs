/*
 * Parses a string into enum T by name, ignoring letter case.
 */
using System;

namespace Domain.Mapper
{
    public static class EnumParser<T>
    {
        public static T EnumParseIgnoreCase(string value)
        {
            return (T)Enum.Parse(typeof(T), value, true);
        }
    }
}
