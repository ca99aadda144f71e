/*
 * Turns an event end result into calls on the result view. The team rows are ranked by score, then
 * the player's team, win flag and score are set. The coin reward is kept. On accept, the presenter
 * closes the popup and, if there was a reward, animates the top-bar coins from the pre-reward
 * total to the current one.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Ui.Base;
using Assets.Scripts.Ui.Screens.SocialEvent.ResultPopup;
using Assets.Scripts.Utils;
using SocialEvent;
using SocialEvent.UseCases;
using Ui.Base;

namespace Ui.Screens.SocialEvent.ResultPopup
{
    public class SocialEventResultPresenter : BasePresenter<ISocialEventResultView>
    {
        private int _coinReward;
        private readonly PlayerProfile _playerProfile;
        private readonly IUiManager _uiManager;

        public SocialEventResultPresenter(PlayerProfile playerProfile,
                                          IUiManager uiManager)
        {
            _playerProfile = playerProfile;
            _uiManager = uiManager;
        }

        public void OnViewStarted(EndSocialEventResult result)
        {
            ShowTeamResults(result);
            GetView().SetPlayerTeam(result.PlayerTeam);
            GetView().SetPlayerWon(result.PlayerWon());
            GetView().SetPlayerScore(result.PlayerScore);
            _coinReward = result.Reward;
        }

        private void ShowTeamResults(EndSocialEventResult result)
        {
            // The sort is stable and descending, so ties keep their source order. ForEach passes
            // each index as the position: {Team1:10, Team2:30} puts Team2 at 0 and Team1 at 1.
            var sortedTeamProgresses = result.GetProgresses().OrderByDescending(kvp => kvp.Value).ToArray();
            sortedTeamProgresses.ForEach(SetTeamResult);
        }

        private void SetTeamResult(int position, KeyValuePair<SocialEventTeam, int> result)
        {
            var team = result.Key;
            var points = result.Value;
            GetView().SetTeamPosition(team, position);
            GetView().SetTeamScore(team, points);
            // Only position 0 wins, so a tie at the top still yields one winner.
            if (position == 0) GetView().SetWinningTeam(team);
            else GetView().SetLosingTeam(team);
        }

        public void OnAcceptButtonClicked()
        {
            GetView().Close();
            if (HasRewardToShow())
            {
                var newPlayerCoins = _playerProfile.Coins;
                // Assumes the profile already holds the reward: 150 coins with a reward of 50
                // animates from 100 to 150.
                var previousPlayerCoins = newPlayerCoins - _coinReward;
                _uiManager.ShowAddCoinInTopBar(previousPlayerCoins, newPlayerCoins);
            }
        }

        private bool HasRewardToShow()
        {
            // A zero or negative reward skips the coin animation.
            return _coinReward > 0;
        }
    }
}
