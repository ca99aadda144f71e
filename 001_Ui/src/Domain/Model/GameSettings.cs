/*
 * Immutable game tuning values for energy, missions, daily rewards and a social event. Instances
 * come only from Create, which returns a mutable Builder whose With methods each set one field and
 * return the builder. Build then copies every field into a new GameSettings. Fields never set keep
 * their defaults, 0 or TimeSpan.Zero, and nothing is validated, so a missing call silently yields
 * zero.
 */
using System;

namespace Domain.Model
{
    public class GameSettings
    {
        public readonly int InitialEnergy;
        public readonly int MaxEnergy;
        public readonly int EnergyCooldown;
        public readonly int MissionsAvailableAtLevel;
        
        public readonly TimeSpan MissionTime;
        public readonly TimeSpan MissionFailureExtraTime;
        public readonly TimeSpan DailyRewardTime;
        public readonly TimeSpan SocialEventDuration;
        public readonly int SocialEventCoinReward;
        public readonly int SocialEventAvailableAtLevel;
        public readonly int SocialEventOtherTeamsProgressPerSecond;
        public readonly int SocialEventPlayerTeamProgressPerSecond;

        /// <summary>
        /// The constructor is private so that every instance passes through Builder.Build. The
        /// parameter order must match the call in Build exactly, because most neighbouring
        /// parameters share a type and a swap would still compile.
        /// </summary>
        private GameSettings(int initialEnergy, int maxEnergy, int energyCooldown, int missionsAvailableAtLevel, TimeSpan missionTime, 
            TimeSpan missionFailureExtraTime, TimeSpan dailyRewardTime, TimeSpan socialEventDuration, int socialEventCoinReward, 
            int socialEventAvailableAtLevel, int socialEventOtherTeamsProgressPerSecond, int socialEventPlayerTeamProgressPerSecond)
        {
            InitialEnergy = initialEnergy;
            MaxEnergy = maxEnergy;
            EnergyCooldown = energyCooldown;
            MissionsAvailableAtLevel = missionsAvailableAtLevel;
            MissionTime = missionTime;
            MissionFailureExtraTime = missionFailureExtraTime;
            DailyRewardTime = dailyRewardTime;
            SocialEventDuration = socialEventDuration;
            SocialEventCoinReward = socialEventCoinReward;
            SocialEventAvailableAtLevel = socialEventAvailableAtLevel;
            SocialEventOtherTeamsProgressPerSecond = socialEventOtherTeamsProgressPerSecond;
            SocialEventPlayerTeamProgressPerSecond = socialEventPlayerTeamProgressPerSecond;
        }

        /// <summary>
        /// Equivalent to default(Builder): every field starts at zero.
        /// </summary>
        public static Builder Create()
        {
            return new Builder();
        }
        
        /// <summary>
        /// Because the builder is a struct, it is copied on assignment and on each return. With b =
        /// Create(), calling b.WithMaxEnergy(5) updates b itself, but after c = b, further calls on
        /// c leave b unchanged.
        /// </summary>
        public struct Builder
        {
            private int _initialEnergy;
            private int _maxEnergy;
            private int _energyCooldown;
            private int _missionsAvailableAtLevel;
            private TimeSpan _missionTime;
            private TimeSpan _missionFailureExtraTime;
            private TimeSpan _dailyRewardTime;
            private TimeSpan _socialEventDuration;
            private int _socialEventCoinReward;
            private int _socialEventAvailableAtLevel;
            private int _socialEventOtherTeamsProgressPerSecond;
            private int _socialEventPlayerTeamProgressPerSecond;

            /// <summary>
            /// Values are copied, so a builder can be changed and built again. If b holds MaxEnergy
            /// 5, Build gives 5; after b.WithMaxEnergy(7) a second Build gives 7, while the first
            /// instance keeps 5.
            /// </summary>
            public GameSettings Build()
            {
                return new GameSettings(_initialEnergy, _maxEnergy, _energyCooldown, _missionsAvailableAtLevel, _missionTime,
                    _missionFailureExtraTime, _dailyRewardTime, _socialEventDuration, _socialEventCoinReward, _socialEventAvailableAtLevel, 
                    _socialEventOtherTeamsProgressPerSecond, _socialEventPlayerTeamProgressPerSecond);
            }

            /// <summary>
            /// Chains such as Create().WithInitialEnegy(3).WithMaxEnergy(10).Build() work because
            /// each call passes its updated copy on to the next one.
            /// </summary>
            public Builder WithInitialEnegy(int initialEnergy)
            {
                _initialEnergy = initialEnergy;
                return this;
            }
            
            public Builder WithMaxEnergy(int maxEnergy)
            {
                _maxEnergy = maxEnergy;
                return this;
            }
            
            public Builder WithEnergyCooldown(int energyCooldown)
            {
                _energyCooldown = energyCooldown;
                return this;
            }
            
            public Builder WithMissionsAvailableAtLevel(int missionsAvailableAtLevel)
            {
                _missionsAvailableAtLevel = missionsAvailableAtLevel;
                return this;
            }
            
            public Builder WithMissionTime(TimeSpan missionTime)
            {
                _missionTime = missionTime;
                return this;
            }
            
            public Builder WithMissionFailureExtraTime(TimeSpan missionFailureExtraTime)
            {
                _missionFailureExtraTime = missionFailureExtraTime;
                return this;
            }
            
            public Builder WithDailyRewardTime(TimeSpan dailyRewardTime)
            {
                _dailyRewardTime = dailyRewardTime;
                return this;
            }
            
            public Builder WithSocialEventDuration(TimeSpan socialEventDuration)
            {
                _socialEventDuration = socialEventDuration;
                return this;
            }
            
            /// <summary>
            /// The coin reward and the social-event level and rate values are plain ints with no
            /// range check, so negative numbers pass through to the built settings.
            /// </summary>
            public Builder WithSocialEventCoinReward(int coinReward)
            {
                _socialEventCoinReward = coinReward;
                return this;
            }

            public Builder WithSocialEventAvailableAtLevel(int level)
            {
                _socialEventAvailableAtLevel = level;
                return this;
            }

            public Builder WithSocialEventOtherTeamsProgressPerSecond(int progressPerSecond)
            {
                _socialEventOtherTeamsProgressPerSecond = progressPerSecond;
                return this;
            }

            public Builder WithSocialEventPlayerTeamProgressPerSecond(int progressPerSecond)
            {
                _socialEventPlayerTeamProgressPerSecond = progressPerSecond;
                return this;
            }
        }
    }
}
