/*
 * A Unity screen that shows one mission's title, description, reward, icon and progress, and
 * forwards its accept button to a MissionPopupPresenter. Awake builds the service and the
 * presenter, attaches this view and hooks the button, so SetData must arrive after Awake. Each
 * setter takes a Maybe. A value enables its widget and writes to it. An empty one disables the
 * widget. An unassigned serialized field makes the setter return without doing anything.
 */
using Assets.Scripts.Domain.Repository;
using Assets.Scripts.Ui.Screens.Base;
using Domain.Service;
using UnityEngine;
using UnityEngine.UI;
using Utils;
using Utils.Subscriber;

namespace Assets.Scripts.Ui.Screens.Missions.MissionPopup
{
    public class MissionPopupView : BaseUIScreen<IMissionPopupView>, IMissionPopupView,
        IDataSettableUIScreen<MissionResultScreenData>
    {
        [SerializeField] private Text _title;
        [SerializeField] private Text _description;
        [SerializeField] private Text _reward;
        [SerializeField] private Image _icon;
        [SerializeField] private Text _progress;
        [SerializeField] private Button _acceptButton;

        /// <summary>
        /// Created in Awake; both SetData and the button handler depend on it.
        /// </summary>
        private MissionPopupPresenter _presenter;

        public void Awake()
        {
            var applicationComponent = ApplicationContext.Get().GetApplicationComponent();
            InitializePresenter(applicationComponent);
            _acceptButton.onClick.AddListener(OnAcceptButtonPressed);
        }

        private void OnAcceptButtonPressed()
        {
            _presenter.OnAcceptButtonPressed();
        }

        private void InitializePresenter(global::Injection.Components.IApplicationComponent applicationComponent)
        {
            // A new service instance is built for each popup, over repositories and a tracker
            // supplied by the application component.
            IMissionService missionService = new MissionService(applicationComponent.GetCurrentMissionRepository(),
                applicationComponent.GetMissionRepository(), applicationComponent.GetMissionAssetsRepository(),
                applicationComponent.GetMissionEventsTracker());

            _presenter = new MissionPopupPresenter(missionService, applicationComponent.GetUIManager());
            _presenter.AttachView(this);
            _presenter.OnViewStart();
        }

        public void SetData(MissionResultScreenData data)
        {
            _presenter.SetMissionInfo(data);
        }

        public void SetTitle(Maybe<string> title)
        {
            SetText(title.HasValue(), title.Value, _title);
        }

        public void SetDescription(Maybe<string> description)
        {
            SetText(description.HasValue(), description.Value, _description);
        }

        public void SetReward(Maybe<int> reward)
        {
            SetText(reward.HasValue(), reward.Value.ToString(), _reward);
        }

        /// <summary>
        /// Shared by the text setters. A null target is skipped, so a prefab without that label
        /// still works. When hasValue is false the label is disabled, but its previous text stays
        /// in place.
        /// </summary>
        private void SetText(bool hasValue, string value, Text target)
        {
            if (target == null)
            {
                return;
            }

            if (hasValue)
            {
                target.enabled = true;
                target.text = value;
            }
            else
            {
                target.enabled = false;
            }
        }

        public void SetProgress(Maybe<int> progress, Maybe<int> objetive)
        {
            if (_progress == null)
            {
                return;
            }
            // Both parts must be present or the label is hidden; for example, progress 3 and
            // objective 10 render as "3/10".
            if (progress.HasValue() && objetive.HasValue())
            {
                _progress.enabled = true;
                _progress.text = string.Format("{0}/{1}", progress.Value, objetive.Value);
            }
            else
            {
                _progress.enabled = false;
            }
        }

        /// <summary>
        /// Same pattern as SetText, but it assigns a sprite instead of text.
        /// </summary>
        public void SetIcon(Maybe<Sprite> icon)
        {
            if (_icon == null)
            {
                return;
            }
            if (icon.HasValue())
            {
                _icon.enabled = true;
                _icon.sprite = icon.Value;
            }
            else
            {
                _icon.enabled = false;
            }
        }
    }

}
