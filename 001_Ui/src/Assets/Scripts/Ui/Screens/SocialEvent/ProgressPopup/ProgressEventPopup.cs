/*
 * Shows a running team event's standings: a countdown that refreshes every second until the use
 * cases report no time left, the player's own score, and one podium icon per team raised by its
 * rank. SetData drives everything. It builds the icons in the dictionary's key order, then builds
 * a height table sized to the team count, then walks the keys in that same order, so each icon
 * index lines up with its team. Start must have run first, because the timer callbacks read the
 * use cases it assigns. The timer subscription is held in a composite disposable that OnDestroy
 * releases.
 */
namespace Assets.Scripts.Ui.Screens.SocialEvent.ProgressPopup
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Assets.Scripts.Ui.Base;
    using Assets.Scripts.Ui.Screens.Base;
    using Assets.Scripts.Utils;
    using global::SocialEvent;
    using global::SocialEvent.UseCases;
    using global::Injection.Components;
    using UnityEngine;
    using UnityEngine.UI;
    using global::Ui.Base;
	using UniRx;

    public class ProgressEventPopup : BaseUIScreen<IProgressEventPopup>, IProgressEventPopup
    {
        private const string TimeFormatInHours = "{0:D2}:{1:D2}:{2:D2}";
        private const string TimeFormatInDays = "{0:D2}d {1:D2}h";

        private const int OneDayInSeconds = 60 * 60 * 24;
        /// <summary>
        /// Vertical offset of the player's score badge inside its team icon's Container child.
        /// </summary>
        private const float PlayerProgressIconHeightOffset = 170f;

        [SerializeField]
        private GameObject _teamProgressPrefab;

        [SerializeField]
        private Transform _teamProgressRoot;

        [SerializeField]
        private Button _acceptButton;

        [SerializeField]
        private Text _playerProgress;

        [SerializeField]
        private RectTransform _playerProgressContainer;

        [SerializeField]
        private Text _remainingTimeText;

        /// <summary>
        /// CreatePodiumHeights steps from MinPodiumHeight by (max - min) / count, so the top step
        /// always stays one step below MaxPodiumHeight.
        /// </summary>
        private const float MinPodiumHeight = -35f;
        private const float MaxPodiumHeight = 385f;

        private List<float> _podiumHeights;
        private List<SocialEventTeamIcon> _teamIconsContainers;
        private IUiManager _uiManager;
        private SocialEventUseCases _socialEventUseCases;
        private readonly CompositeDisposable _compositeDisposable = new CompositeDisposable();

        public void Start()
        {
            IApplicationComponent applicationComponent = ApplicationContext.Get().GetApplicationComponent();
            _socialEventUseCases = applicationComponent.GetSocialEventUseCases();
            _uiManager = ApplicationContext.Get().GetApplicationComponent().GetUIManager();
            _acceptButton.onClick.AddListener(OnAcceptButton);
        }

        private void OnAcceptButton()
        {
            // Closes the screen by the name TeamsEventPopup, not through a reference to this
            // instance.
            _uiManager.CloseScreen("TeamsEventPopup");
        }

        public void SetData(CurrentSocialEvent data)
        {
            // The text is set at once so it is not blank during the first second before the
            // interval fires.
            SetRemainingTime(data.RemainingTime);
            // Each tick rereads the time from the use cases instead of counting down
            // data.RemainingTime. TakeWhile checks first, so the tick that finds zero or less ends
            // the stream without updating the text.
            Observable.Interval(TimeSpan.FromSeconds(1))
                .TakeWhile(HasToWait)
                .Subscribe(TimerChanged)
                .AddTo(_compositeDisposable);

            Dictionary<SocialEventTeam, int> teamProgresses = data.TeamProgresses;
            int playerProgress = data.PlayerProgress;

            SetPlayerProgress(playerProgress);
            CreateTeamProgressesContainers(teamProgresses, data.PlayerTeam);
            CreatePodiumHeights(teamProgresses.Count);
            SetPodiumHeightsToTeams(teamProgresses, data.PlayerTeam, playerProgress);
        }
        
        private bool HasToWait(long elapsed)
        {
            return _socialEventUseCases.GetRemainingTime().TotalSeconds > 0;
        }

        private void TimerChanged(long newRemainingTime)
        {
            SetRemainingTime(_socialEventUseCases.GetRemainingTime());
        }

        private void SetPlayerProgress(int progress)
        {
            _playerProgress.text = progress.ToString();
        }

        private void CreateTeamProgressesContainers(Dictionary<SocialEventTeam, int> dataTeamProgresses, SocialEventTeam playerTeam)
        {
            _teamIconsContainers = new List<SocialEventTeamIcon>();
            // Icons are created in key order. SetPodiumHeightsToTeams later pairs
            // _teamIconsContainers[i] with the i-th key, which holds because the same unmodified
            // dictionary is enumerated both times.
            Collections.ForEach(dataTeamProgresses.Keys, 
            teamProgress =>
            {
                GameObject teamIconGO = CreateTeamContainer(_teamProgressRoot);
                if (teamProgress == playerTeam)
                {
                    // The prefab needs a child named Container. The player's badge is moved under
                    // it so it moves with that team's podium height.
                    GameObject containerGO = teamIconGO.transform.Find("Container").gameObject;
                    SetPlayerProgressContainer(containerGO);
                }
            });
        }

        private GameObject CreateTeamContainer(Transform parent)
        {
            GameObject teamProgressContainer = Instantiate(_teamProgressPrefab);
            _teamIconsContainers.Add(teamProgressContainer.GetComponent<SocialEventTeamIcon>());
            teamProgressContainer.transform.SetParent(parent);
            return teamProgressContainer;
        }

        private void SetPlayerProgressContainer(GameObject teamIconGO)
        {
            // There is only one badge, so it ends up under the icon that matches playerTeam; with
            // no match it stays where it was.
            _playerProgressContainer.transform.SetParent(teamIconGO.transform);
            _playerProgressContainer.anchoredPosition = new Vector3(0f, PlayerProgressIconHeightOffset, 0f);
        }

        private void SetPodiumHeightsToTeams(Dictionary<SocialEventTeam, int> dataTeamProgresses, SocialEventTeam playerTeam, int playerProgress)
        {
            List<SocialEventTeam> dataTeams = dataTeamProgresses.Keys.ToList();
            int teamsCount = dataTeamProgresses.Count;
            for (int teamIndex = 0; teamIndex < teamsCount; teamIndex++)
            {
                SocialEventTeam team = dataTeams[teamIndex];
                SocialEventTeamIcon icon = _teamIconsContainers[teamIndex];
                int teamProgress = dataTeamProgresses[team];  
                // Rank comes from the raw team values, so the player's own progress below can
                // change the shown number but not the podium height or the winning status.
                int position = CalculatePosition(team, dataTeamProgresses);

                icon.SetIconTeam(team);
                icon.SetIconHeight(GetHeight(position));
                if (team == playerTeam)
                {
                    // Shows the larger of the team total and the player's total; for example, a
                    // team at 40 and a player at 55 shows 55.
                    teamProgress = Math.Max(teamProgress, playerProgress);
                }

                icon.SetProgressText(teamProgress);
                icon.SetIconStatus(team, TeamIsWinning(position));
            }
        }

        private bool TeamIsWinning(int teamPosition)
        {
            // The position is the number of other teams this one beats, so 3 means it beats
            // exactly three others, which is the top spot when there are four teams.
            int winnerIndex = 3;
            return teamPosition == winnerIndex;
        }

        private int CalculatePosition(SocialEventTeam team, Dictionary<SocialEventTeam, int> dataTeamProgresses)
        {
            int teamValue = dataTeamProgresses[team];
            List<KeyValuePair<SocialEventTeam, int>> otherTeamProgress = dataTeamProgresses.Where(progress => progress.Key != team).ToList();
            // Ties do not count, so equal teams share a position; for example, progresses 10, 20,
            // 20, 5 give positions 1, 2, 2, 0. Positions run from 0 to count - 1, which keeps
            // GetHeight inside _podiumHeights.
            int position = 0;
            foreach (KeyValuePair<SocialEventTeam, int> keyValuePair in otherTeamProgress)
            {
                bool isFaster = teamValue > keyValuePair.Value;
                if (isFaster)
                {
                    position++;
                }
            }

            return position;
        }

        private float GetHeight(int position)
        {
            return _podiumHeights[(position)];
        }

        private void CreatePodiumHeights(int count)
        {
            _podiumHeights = new List<float>();

            for (int index = 0; index < count; index++)
            {
                // With four teams the step is (385 - (-35)) / 4 = 105, which gives heights -35,
                // 70, 175 and 280.
                var height = MinPodiumHeight + ((MaxPodiumHeight - MinPodiumHeight) / count) * index;
                _podiumHeights.Add(height);
            }
        }

        private void SetRemainingTime(TimeSpan remainingTime)
        {
            // Truncated to whole seconds only for the days check; the formats read the TimeSpan
            // parts directly.
            int timer = (int)remainingTime.TotalSeconds;

            // Exactly one day (86400 seconds) still uses the hours format and shows 24:00:00,
            // while 90000 seconds shows 01d 01h.
            if (ShouldShowRemainingTimeInDays(timer))
            {
                _remainingTimeText.text = string.Format(TimeFormatInDays, remainingTime.Days, remainingTime.Hours);    
            }
            else
            {
                // Hours come from TotalHours, so the value is never wrapped at a day boundary;
                // 3725 seconds shows 01:02:05.
                _remainingTimeText.text = string.Format(TimeFormatInHours,
                (int)Math.Floor(remainingTime.TotalHours), remainingTime.Minutes, remainingTime.Seconds);
            }
        }

        private bool ShouldShowRemainingTimeInDays(int remainingTimeInSeconds)
        {
            return remainingTimeInSeconds > OneDayInSeconds;
        }

        public void OnDestroy()
        {
            // Stops the countdown interval so it no longer writes to text that has been destroyed.
            _compositeDisposable.Dispose();
        }
    }
}
