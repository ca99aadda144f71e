/*
 * A value object for one running boost, where IsActiveAt decides whether its time is over.
 */
using System;

namespace Boost
{
    /// <summary>
    /// A boost effect running from ActivationTime (UTC) for Duration.
    /// </summary>
    public class ActiveBoost
    {
        public readonly BoostEffect Effect;
        public readonly DateTime ActivationTime;
        public readonly TimeSpan Duration;

        public ActiveBoost(BoostEffect effect, DateTime activationTime, TimeSpan duration)
        {
            Effect = effect;
            ActivationTime = activationTime;
            Duration = duration;
        }

        public bool IsActiveAt(DateTime time)
        {
            // Half-open interval: the boost is active at ActivationTime but no longer at
            // ActivationTime + Duration, so a zero Duration is never active.
            return time >= ActivationTime && time < ActivationTime + Duration;
        }
    }
}
