/*
 * Shows a mission's progress count, countdown and icon in Unity UI and passes button presses to a
 * MissionProgressPresenter. On Awake it takes the services from the application context, builds
 * the presenter, attaches itself and starts it. The presenter then calls the Show and Hide
 * methods, and it is detached when the object is destroyed.
 */
using System;
using Injection.Components;
using Ui.Base;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Ui.Base;
using Assets.Scripts.Ui.Screens.Base;
using Domain.Service;
using Mission.Domain.Service;
using Mission.Domain.UseCases;
using Mission.Service;
using Utils;
using Utils.Subscriber;

namespace Assets.Scripts.Ui.Screens.Missions
{
    public class MissionProgressView : BaseUIScreen<IMissionProgressView>, IMissionProgressView, BaseViewContract
    {
        [SerializeField]
        private GameObject _viewContainer;

        [SerializeField]
        private Transform _IconHolder;

        [SerializeField]
        private Text _progressText;

        [SerializeField]
        private Text _timeText;

        [SerializeField]
        private Button _missionButton;

        private const string TimeFormat = "{0:D2}:{1:D2}:{2:D2}";
        private const string ProgressFormat = "{0}/{1}";

        private MissionProgressPresenter _presenter;

        public void Awake()
        {
            var applicationComponent = ApplicationContext.Get().GetApplicationComponent();
            InitializePresenter(applicationComponent);
            _missionButton.onClick.AddListener(OnMissionButtonPressed);
        }

        private void OnMissionButtonPressed()
        {
            _presenter.OnMissionButtonPressed();
        }

        private void InitializePresenter(IApplicationComponent applicationComponent)
        {
            MissionUseCases missionUseCases = applicationComponent.GetMissionUseCases();
            IMissionService missionService = applicationComponent.GetMissionService();
            IUiManager uiManager = applicationComponent.GetUIManager();
            IMissionNotificationService missionNotificationService = applicationComponent.GetMissionNotificationSerivce();
            MissionTimeService missionTimeService = applicationComponent.GetMissionTimeService();

            _presenter = new MissionProgressPresenter(missionService, missionUseCases, uiManager, missionNotificationService, missionTimeService);
            // The view is attached before OnViewStart so the presenter can already call back into
            // it when it starts.
            _presenter.AttachView(this);
            _presenter.OnViewStart();
        }

        public void HideView()
        {
            gameObject.SetActive(false);
        }

        public void ShowTimerWidget(Maybe<int> secondsToOpen)
        {
            // An empty value keeps whatever time text was shown before.
            if (!secondsToOpen.HasValue()) return;
            var timeSpan = TimeSpan.FromSeconds(secondsToOpen.Value);
            // Hours come from TotalHours, so they go past 24: 90061 seconds gives 25.02 hours,
            // floored to 25, then 1 minute and 1 second, shown as "25:01:01".
            _timeText.text = string.Format(TimeFormat, (int) Math.Floor(timeSpan.TotalHours), timeSpan.Minutes, timeSpan.Seconds);
        }

        public void ShowMissionProgress(Maybe<int> actual, Maybe<int> total)
        {
            // If either count is missing, the previous progress text stays as it is.
            if (!actual.HasValue() || !total.HasValue()) return;
            _progressText.text = string.Format(ProgressFormat, actual.Value, total.Value);
        }

        public void ShowMissionIcon(Maybe<Sprite> icon)
        {
            if (!icon.HasValue())
            {
                // With no icon, the Image on the holder is disabled rather than given an empty
                // sprite.
                _IconHolder.GetComponent<Image>().enabled = false;
                return;
            }
            
            _IconHolder.GetComponent<Image>().sprite = icon.Value;
        }

        public void OnDestroy()
        {
            _presenter.DetachView();
        }
        
        /// <summary>
        /// This explicit interface member forwards to the GetUiResolution this class inherits.
        /// </summary>
        IRxHttpResolution BaseViewContract.GetUiResolution()
        {
            return GetUiResolution();
        }
    }
}
