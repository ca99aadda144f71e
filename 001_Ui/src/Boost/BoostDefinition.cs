using System;

namespace Boost
{
    /// <summary>
    /// A boost that can be granted, by code: its effect and how long it lasts.
    /// </summary>
    [Serializable]
    public class BoostDefinition
    {
        public string Code;
        public BoostEffect Effect;
        public int DurationInSeconds;

        public string GetCode()
        {
            return Code;
        }

        public BoostEffect GetBoostEffect()
        {
            return Effect;
        }

        public TimeSpan GetDuration()
        {
            return TimeSpan.FromSeconds(DurationInSeconds);
        }
    }
}
