/*
 * A Unity popup that shows the outcome of a finished social event. Awake maps the four team values
 * to their serialized result rows and creates a presenter from the player profile and the UI
 * manager. It also wires the accept button to that presenter. The UI manager hands in the
 * EndSocialEventResult through SetData, and the presenter calls back to order the rows and set
 * their scores. The same callbacks mark win or loss, highlight the player's team and fill the
 * localized header and player score.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Localization;
using Assets.Scripts.Ui.Screens.Base;
using Assets.Scripts.Ui.Screens.SocialEvent.ResultPopup;
using Assets.Scripts.Utils;
using Injection;
using SocialEvent;
using SocialEvent.UseCases;
using UnityEngine;
using UnityEngine.UI;
using Ui.Widgets;
using Utils;

namespace Ui.Screens.SocialEvent.ResultPopup
{
    public class SocialEventResultPopup : BaseUIScreen<ISocialEventResultView>, ISocialEventResultView, IDataSettableUIScreen<EndSocialEventResult>
    {
        [SerializeField] private string _winTitleKey;
        [SerializeField] private string _winSubtitleKey;
        [SerializeField] private string _loseTitleKey;
        [SerializeField] private string _loseSubtitleKey;
        [SerializeField] private Text _title;
        [SerializeField] private Text _subtitle;
        [SerializeField] private Text _playerScore;
        [SerializeField] private Button _acceptButton;

        [SerializeField] private SocialEventTeamResultView _team1Result;
        [SerializeField] private SocialEventTeamResultView _team2Result;
        [SerializeField] private SocialEventTeamResultView _team3Result;
        [SerializeField] private SocialEventTeamResultView _team4Result;

        private SocialEventResultPresenter _presenter;
        private Dictionary<SocialEventTeam, SocialEventTeamResultView> _teamResultViews;
        private ILocalizationManager _localizationManager;
        
        private void Awake()
        {
            // The dictionary must exist before any presenter callback. The presenter must exist
            // before the button is wired, because the listener is bound to that instance.
            CreateTeamViewDictionary();
            CreatePresenter();
            _acceptButton.onClick.AddListener(_presenter.OnAcceptButtonClicked);
            // SetPlayerWon reads this manager, so results can only be shown after Awake has run.
            _localizationManager = ApplicationContext.Get().GetApplicationComponent().GetLocalizationManager();
        }

        private void CreatePresenter()
        {
            var appComponent = ApplicationContext.Get().GetApplicationComponent();
            var playerRepository = appComponent.GetPlayerRepository();
            _presenter = new SocialEventResultPresenter(playerRepository.Get().PlayerProfile,
                                                        appComponent.GetUIManager());
            _presenter.AttachView(this);
        }

        private void CreateTeamViewDictionary()
        {
            _teamResultViews = new Dictionary<SocialEventTeam, SocialEventTeamResultView>();
            _teamResultViews[SocialEventTeam.Team1] = _team1Result;
            _teamResultViews[SocialEventTeam.Team2] = _team2Result;
            _teamResultViews[SocialEventTeam.Team3] = _team3Result;
            _teamResultViews[SocialEventTeam.Team4] = _team4Result;
        }

        private void OnDestroy()
        {
            _presenter.DetachView();
        }

        public void SetData(EndSocialEventResult data)
        {
            // All result rendering is done by the presenter through the view's callbacks.
            _presenter.OnViewStarted(data);
        }

        public void SetTeamPosition(SocialEventTeam team, int position)
        {
            // Get yields a Maybe; a team with no row is silently skipped.
            _teamResultViews.Get(team)
                .IfSome(
                    view =>
                    {
                        SetTeamPosition(view, position);
                    });
        }

        private void SetTeamPosition(SocialEventTeamResultView view, int position)
        {
            // Sibling index sets the row's order under its parent, so rank 0 becomes the first
            // child and layouts follow the ranking.
            view.transform.SetSiblingIndex(position);
        }

        public void SetPlayerTeam(SocialEventTeam team)
        {
            // The player's row gets the player style and each of the other rows gets the
            // other-team style.
            GetPlayerTeamView(team).IfSome(SetPlayerTeam);
            GetOtherTeamViews(team).ForEach(SetOtherPlayerTeam);
        }

        private Maybe<SocialEventTeamResultView> GetPlayerTeamView(SocialEventTeam team)
        {
            // FirstOrNone returns nothing when the team has no row, and then SetPlayerTeam is
            // skipped.
            return _teamResultViews.Where(kvp => kvp.Key == team).Select(kvp => kvp.Value).FirstOrNone();
        }

        private IEnumerable<SocialEventTeamResultView> GetOtherTeamViews(SocialEventTeam team)
        {
            return _teamResultViews.Where(kvp => kvp.Key != team).Select(kvp => kvp.Value);
        }

        private void SetPlayerTeam(SocialEventTeamResultView view)
        {
            view.SetPlayerTeam();
        }

        private void SetOtherPlayerTeam(SocialEventTeamResultView view)
        {
            view.SetOtherTeam();
        }

        public void SetTeamScore(SocialEventTeam team, int score)
        {
            _teamResultViews.Get(team).IfSome(
                view =>
                {
                    view.SetScore(score);
                });
        }

        public void SetWinningTeam(SocialEventTeam team)
        {
            var result = _teamResultViews.Get(team);
            result.IfSome(
                view =>
                {
                    view.ShowWin();
                });
        }

        public void SetLosingTeam(SocialEventTeam team)
        {
            var result = _teamResultViews.Get(team);
            result.IfSome(
                view =>
                {
                    view.ShowLose();
                });
        }

        public void SetPlayerScore(int score)
        {
            _playerScore.text = score.ToString();
        }

        public void Close()
        {
            CloseUI();
        }

        public void SetPlayerWon(bool playerWon)
        {
            // Picks the win or lose key pair; the keys are serialized and resolved through the
            // localization manager.
            if (playerWon)
                SetHeaderKeys(_winTitleKey, _winSubtitleKey);
            else
                SetHeaderKeys(_loseTitleKey, _loseSubtitleKey);
        }

        private void SetHeaderKeys(string titleKey, string subtitleKey)
        {
            _title.text = _localizationManager.GetText(titleKey);
            _subtitle.text = _localizationManager.GetText(subtitleKey);
        }
    }
}
