/*
 * Data handed to mission popups: the outcome, the mission, and coin figures that are read only for
 * a Completed outcome.
 */
using Mission.Domain;
using Ui.Screens.Rewards;

namespace Assets.Scripts.Ui.Screens.Missions.MissionPopup
{
    public class MissionResultScreenData
    {
        public Result result;
        public RewardData rewardData;
        public CurrentMission CurrentMission;

        public enum Result
        {
            Completed = 0,
            Failed = 1,
            InProgress = 2
        }
    }
}
