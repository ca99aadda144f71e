/*
 * Social event result popup view: sets each team's position and score, marks the player's, winning
 * and losing teams, records whether the player won and the player's own score, and closes.
 */
using Assets.Scripts.Ui.Base;
using SocialEvent;

namespace Assets.Scripts.Ui.Screens.SocialEvent.ResultPopup
{
    public interface ISocialEventResultView : BaseViewContract
    {
        void SetTeamPosition(SocialEventTeam team, int position);
        void SetPlayerTeam(SocialEventTeam team);
        void SetTeamScore(SocialEventTeam team, int score);
        void SetWinningTeam(SocialEventTeam team);
        void SetPlayerWon(bool playerWon);
        void SetLosingTeam(SocialEventTeam team);
        void SetPlayerScore(int score);
        void Close();
    }
}
