/*
 * Shows the start of a social event: the player's team image and the event length in days and
 * hours, with an accept button that closes the popup by name.
 */
namespace Ui.Screens.SocialEvent.JoinPopup
{
    using Assets.Scripts.Ui.Base;
    using Assets.Scripts.Ui.Screens.Base;
    using Assets.Scripts.Ui.Screens.SocialEvent;
    using Assets.Scripts.Utils;
    using global::Ui.Base;
    using Injection.Components;
    using global::SocialEvent;
    using UnityEngine;
    using UnityEngine.UI;

    public class JoinSocialEventPopup : BaseUIScreen<IJoinSocialEventPopup>, IJoinSocialEventPopup
    {
        private const string DayFirstLetter = "d";
        private const string HoursFirstLetter = "h";

        [SerializeField]
        private Text _hoursText;

        [SerializeField]
        private Text _daysText;

        [SerializeField]
        private GameObject[] _teamsImages;

        [SerializeField]
        private Button _acceptButton;
        private IUiManager _uiManager;

        void Start()
        {
            _acceptButton.onClick.AddListener(OnAcceptButton);

            IApplicationComponent applicationComponent = ApplicationContext.Get().GetApplicationComponent();
            _uiManager = applicationComponent.GetUIManager();
        }

        private void OnAcceptButton()
        {
            // Closes by the screen name JoinEventPopup instead of through this instance.
            _uiManager.CloseScreen("JoinEventPopup");
        }

        public void SetData(SocialEventStartData data)
        {
            SetTeamIcon(data.PlayerTeam);
            SetEventDuration(data.EventDuration);
        }
  
        private void SetEventDuration(System.TimeSpan eventDuration)
        {
            // Only the Days and Hours parts are shown, without padding; 2 days, 5 hours and 30
            // minutes shows 2d and 5h.
            _daysText.text = eventDuration.Days + DayFirstLetter;
            _hoursText.text = eventDuration.Hours + HoursFirstLetter;
        }

        private void SetTeamIcon(SocialEventTeam playerTeam)
        {
            // All team images are hidden, then one is shown at the team value minus one, so the
            // array order must follow the team values starting at 1; a value of 0 would index -1
            // and throw.
            Collections.ForEach(_teamsImages, imageGO => imageGO.SetActive(false));
            _teamsImages[(int)playerTeam - 1].SetActive(true);
        }
    }
}
