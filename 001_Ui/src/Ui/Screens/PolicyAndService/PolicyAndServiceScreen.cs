/*
 * Unity view for the policy screen. On Start it builds a PolicyAndServicePresenter from the
 * application component, attaches itself, and wires the buttons, the age scroller and the
 * other-gender toggle to it. It keeps the chosen gender locally and recolours the male and female
 * buttons to show the selection. On confirm it hands the name text, the current age text and the
 * gender to the presenter. The presenter calls back through the IPolicyAndServiceScreen methods to
 * show or hide field errors, lock the confirm button, and replace this screen with the main
 * screen.
 */
using Assets.Scripts.Ui;
using Assets.Scripts.Ui.Base;
using Assets.Scripts.Ui.Screens.Base;
using Assets.Scripts.Ui.Screens.PolicyAndService;
using Injection.Components;
using Proxy;
using UnityEngine;
using UnityEngine.UI;
using Utils;
using Utils.Subscriber;

namespace Ui.Screens.PolicyAndService
{
    public class PolicyAndServiceScreen : BaseUIScreen<IPolicyAndServiceScreen>, IPolicyAndServiceScreen
    {
        private PolicyAndServicePresenter _policyAndServicePresenter;

        /// <summary>
        /// Selected and unselected colours swap between icon and background, so a selected button
        /// shows a white icon on a coloured background and an unselected one the reverse.
        /// </summary>
        private readonly Color _genderIconSelectedColor = Color.white;
        private readonly Color _genderIconUnselectedColor = Colors.GenderColor;

        private readonly Color _genderBackgroundSelectedColor = Colors.GenderColor;
        private readonly Color _genderBackgroundUnselectedColor = Color.white;

        public Text NameErrorText;
        public Text AgeErrorText;
        public Text NameUserText;
        public Button ConfirmButton;
        public ScrollViewComponent ScrollViewComponent;
        public Button PrivacyLink;

        public Image GenderMaleIcon;
        public Image GenderMaleBackground;
        public Image GenderFemaleIcon;
        public Image GenderFemaleBackground;

        public Button GenderMaleButton;
        public Button GenderFemaleButton;

        public Toggle GenderToggle;
        public Text GenderErrorText;

        /// <summary>
        /// The gender chosen so far; it starts at the enum's default value and becomes none
        /// whenever the other toggle is switched off.
        /// </summary>
        private PolicyGender _gender;
        private IApplication _application;

        public PolicyAndServiceScreen()
        {
        }

        void Start()
        {
            base.Start();
            // Dependencies are pulled from the global application context when the view starts.
            var component = ApplicationContext.Get().GetApplicationComponent();
            var userRepository = component.GetUserRepository();
            _application = component.GetApplicationProxy();

            var loggingManager = component.GetAmplitudeEventLogger();
            _application = component.GetApplicationProxy();
            // The application proxy is passed as the presenter's URL opener as well as kept for
            // quitting.
            _policyAndServicePresenter = new PolicyAndServicePresenter(userRepository, loggingManager,
                component.GetApplicationProxy());
            _policyAndServicePresenter.AttachView(this);

            ConfirmButton.onClick.AddListener(OnConfirmListener);
            PrivacyLink.onClick.AddListener(OnPrivacyClick);

            // Every age scroll change clears the age error through the presenter.
            ScrollViewComponent.OnValueChanged(OnAgeValueChanged);

            GenderMaleButton.onClick.AddListener(OnGenderMaleClick);
            GenderFemaleButton.onClick.AddListener(OnGenderFemaleClick);
            GenderToggle.onValueChanged.AddListener(OnGenderOtherClick);
            // Set after the listener is added, so if the toggle was on, its handler runs and
            // resets the gender to none.
            GenderToggle.isOn = false;
        }

        public override bool OnBackPressed()
        {
            // Back on this screen quits the application and returns true.
            _application.Quit();
            return true;
        }

        private void OnPrivacyClick()
        {
            _policyAndServicePresenter.OnPrivacyPolicy();
        }

        private void OnAgeValueChanged()
        {
            _policyAndServicePresenter.OnAgeValueChanged();
        }

        private void OnGenderMaleClick()
        {
            OnGenderClick(PolicyGender.male);
        }

        private void OnGenderFemaleClick()
        {
            OnGenderClick(PolicyGender.female);
        }

        private void OnGenderClick(PolicyGender gender)
        {
            // The "other" toggle goes off first: its handler resets the gender to none.
            GenderToggle.isOn = false;
            _gender = gender;
            // Only male or female reach here, so the non-male branch always highlights female.
            var isMale = _gender == PolicyGender.male;
            EnableGenderMaleButton(isMale);
            EnableGenderFemaleButton(!isMale);
            _policyAndServicePresenter.OnGenderValueChanged(_gender);
        }

        private void EnableGenderMaleButton(bool isEnabled)
        {
            EnableGenderButton(isEnabled, GenderMaleIcon, GenderMaleBackground);
        }

        private void EnableGenderFemaleButton(bool isEnabled)
        {
            EnableGenderButton(isEnabled, GenderFemaleIcon, GenderFemaleBackground);
        }

        private void OnGenderOtherClick(bool pressed)
        {
            if (!pressed)
            {
                // Switching the toggle off only clears the gender; icon colours stay as they are
                // and the presenter is not told.
                _gender = PolicyGender.none;
                return;
            }

            _gender = PolicyGender.other;
            // Choosing other deselects both icon buttons.
            EnableGenderButton(false, GenderFemaleIcon, GenderFemaleBackground);
            EnableGenderButton(false, GenderMaleIcon, GenderMaleBackground);
            _policyAndServicePresenter.OnGenderValueChanged(_gender);
        }

        private void EnableGenderButton(bool enable, Image icon, Image background)
        {
            icon.color = enable ? _genderIconSelectedColor : _genderIconUnselectedColor;
            background.color = enable ? _genderBackgroundSelectedColor : _genderBackgroundUnselectedColor;
        }

        public void NextScreen()
        {
            // The popup is closed by its name, then the main screen, dock and top bar are shown
            // before this UI closes.
            UiManager.CloseScreen("PolicyAndServicePopup");
            UiManager.ShowScreen(AppScreens.MainScreen, true);
            UiManager.ShowDock();
            UiManager.ShowTopBar();
            CloseUI();
        }

        public void ShowErrorUsername()
        {
            NameErrorText.gameObject.SetActive(true);
        }

        public void HideErrorUsername()
        {
            NameErrorText.gameObject.SetActive(false);
        }

        public void ShowErrorAge()
        {
            // The currently centred age number is coloured as wrong; the scroller's restyling on
            // its next move sets a new colour.
            Text currentValue = ScrollViewComponent.GetCurrentValue();
            currentValue.color = Colors.WrongAge;
            AgeErrorText.gameObject.SetActive(true);
        }

        public void HideErrorAge()
        {
            AgeErrorText.gameObject.SetActive(false);
        }

        public void ShowErrorGender()
        {
            GenderErrorText.gameObject.SetActive(true);
        }

        public void HideErrorGender()
        {
            GenderErrorText.gameObject.SetActive(false);
        }

        public void SetConfirmButtonEnabled(bool isEnabled)
        {
            ConfirmButton.interactable = isEnabled;
        }

        private void OnConfirmListener()
        {
            // The age sent is the text of the item the scroller currently points at.
            Text currentValue = ScrollViewComponent.GetCurrentValue();
            _policyAndServicePresenter.OnConfirm(NameUserText.text, currentValue.text, _gender);
        }

        /// <summary>
        /// Explicit interface implementation that returns the base screen's resolution, which the
        /// presenter passes to its subscriber.
        /// </summary>
        IRxHttpResolution BaseViewContract.GetUiResolution()
        {
            return GetUiResolution();
        }
    }
}
