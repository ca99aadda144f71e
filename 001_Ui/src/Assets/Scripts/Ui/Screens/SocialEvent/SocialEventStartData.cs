/*
 * Carries the player's team and the remaining event time to the join popup.
 */
using System;
using SocialEvent;

namespace Assets.Scripts.Ui.Screens.SocialEvent
{
    public class SocialEventStartData
    {
        public SocialEventTeam PlayerTeam;
        public TimeSpan EventDuration;
    }
}
