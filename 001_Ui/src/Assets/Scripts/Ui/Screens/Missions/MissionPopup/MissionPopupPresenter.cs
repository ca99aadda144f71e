/*
 * Fills a mission result popup from MissionResultScreenData and later closes it. SetMissionInfo
 * stores the data and looks up the mission's assets by ordinal. Only when assets exist does it
 * push title, icon, description, progress and reward to the view; otherwise the view is left as it
 * is. OnAcceptButtonPressed reads the stored data again, so SetMissionInfo must run first.
 */
using Assets.Scripts.Ui.Base;
using Domain.Service;
using Garvotor.Mission.Presentation;
using Mission.Domain;
using Ui.Base;
using Utils;

namespace Assets.Scripts.Ui.Screens.Missions.MissionPopup
{
    public class MissionPopupPresenter : BasePresenter<IMissionPopupView>
    {
        private readonly IMissionService _missionService;
        private readonly IUiManager _uiManager;

        /// <summary>
        /// Set by SetMissionInfo and null until then, yet OnAcceptButtonPressed reads it.
        /// </summary>
        private MissionResultScreenData _screenData;

        public MissionPopupPresenter(IMissionService missionService, IUiManager uiManager)
        {
            _missionService = missionService;
            _uiManager = uiManager;
        }

        public void SetMissionInfo(MissionResultScreenData data)
        {
            _screenData = data;
            var mission = _screenData.CurrentMission;

            var missionAssetsResult = _missionService.GetMissionAssets(mission.GetOrdinal());
            if (missionAssetsResult.HasValue())
            {
                var missionAssets = missionAssetsResult.Value;
                GetView().SetTitle(missionAssets.GetMissionTitle());
                GetView().SetIcon(missionAssets.GetMissionIcon());
                GetView().SetDescription(missionAssets.GetMissionDescription());

                var missionProgress = mission.GetProgress();
                // Progress and objective both arrive as Some here, so the view always shows the
                // progress label when assets were found.
                GetView().SetProgress(
                    Maybe<int>.Some(missionProgress.Progress),
                    Maybe<int>.Some(missionProgress.Objective));
                GetView().SetReward(_missionService.GetReward(mission.GetOrdinal()));
            }
        }

        public void OnViewStart()
        {
        }

        public void OnAcceptButtonPressed()
        {
            _uiManager.CloseScreen("MissionPopup");
            _uiManager.CloseScreen("MissionCompletePopUp");
            _uiManager.CloseScreen("MissionIncompletePopup");
            CheckIfMustExecuteEarCoinsAnimation();
        }

        /// <summary>
        /// Only a Completed result animates coins. The profile coins are taken as the total after
        /// the reward, so the top bar counts up from their difference: with 300 coins and a 50 coin
        /// reward it runs from 250 to 300.
        /// </summary>
        private void CheckIfMustExecuteEarCoinsAnimation()
        {
            if (_screenData.result != MissionResultScreenData.Result.Completed) return;

            int playerCoins = _screenData.rewardData.GetPlayerProfileCoins();
            int rewardCoins = _screenData.rewardData.GetCoinRewardAmount();

            _uiManager.ShowAddCoinInTopBar(playerCoins - rewardCoins, playerCoins);
        }


    }
}
