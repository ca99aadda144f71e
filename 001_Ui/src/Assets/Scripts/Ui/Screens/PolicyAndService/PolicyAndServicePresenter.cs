/*
 * Validates the name, age and gender entered on the policy screen and shows an error on the
 * attached view for each bad field. When all three pass, it sends the profile to the user
 * repository and waits for the server reply. A busy flag, set through SetConfirmButtonEnabled,
 * drops further confirms while a request is in flight, and in the shown code only the error
 * callback clears it. If the returned user has a username, the user is stored, the view moves on
 * and the entered values are logged as analytics user properties. The view must be attached first,
 * since every handler calls GetView.
 */
using System;
using Assets.Scripts.Data.Log.Amplitude;
using Assets.Scripts.Domain.Repository;
using Assets.Scripts.Ui.Base;
using Garvotor.Logger;
using Proxy;
using Utils.Subscriber;

namespace Assets.Scripts.Ui.Screens.PolicyAndService
{
    public class PolicyAndServicePresenter : BasePresenter<IPolicyAndServiceScreen>
    {
        private readonly IUserRepository _userRepository;
        /// <summary>
        /// True from sending a profile update until its error callback runs; OnConfirm returns at
        /// once while it is set.
        /// </summary>
        private bool _submitRequestIsActive;
        private readonly IEventLogger _eventLogger;

        /// <summary>
        /// The last submitted values, kept so the success callback can log what the user entered
        /// rather than what the server returned.
        /// </summary>
        private string _username;
        private int _age;
        private PolicyGender _gender;
        private IUrlOpener _urlOpener;
        private const string PrivacyLinkUrl = "http://company.example/privacy";


        public PolicyAndServicePresenter(IUserRepository userRepository, IEventLogger eventLogger, IUrlOpener urlOpener)
        {
            _userRepository = userRepository;
            _eventLogger = eventLogger;
            _urlOpener = urlOpener;
        }


        public void AttachView(IPolicyAndServiceScreen policyAndServiceScreen)
        {
            base.AttachView(policyAndServiceScreen);
            // The navigation event is logged each time a view is attached, before any input
            // arrives.
            _eventLogger.LogEvent(EventName.NavCoppa);
        }

        public void OnAgeValueChanged()
        {
            GetView().HideErrorAge();
        }

        public void OnGenderValueChanged(PolicyGender gender)
        {
            GetView().HideErrorGender();
        }

        public void OnConfirm(string username, string age, PolicyGender gender)
        {
            if (_submitRequestIsActive)
            {
                return;
            }
            // Earlier name and age errors are cleared before revalidating; the gender error is
            // hidden only through OnGenderValueChanged.
            GetView().HideErrorUsername();
            GetView().HideErrorAge();
            _username = username;
            // int.Parse throws FormatException on text that is not an integer, so the age text
            // must come from a numeric source such as the age scroller.
            _age = int.Parse(age);
            _gender = gender;

            // All three checks run before any return, so every invalid field shows its error in
            // the same pass.
            bool haveNameValid = !String.IsNullOrEmpty(_username);
            if (!haveNameValid)
            {
                GetView().ShowErrorUsername();
            }

            bool isValidAge = IsValidAge(_age);

            if (!isValidAge)
            {
                GetView().ShowErrorAge();
            }

            bool isValidGender = IsValidGender(_gender);

            if (!isValidGender)
            {
                GetView().ShowErrorGender();
            }

            if (!haveNameValid || !isValidAge || !isValidGender)
            {
                return;
            }

            // Gender goes out as its enum member name, so PolicyGender.female is sent as "female";
            // both callbacks are delivered through the view's UI resolution.
            _userRepository.UpdateUserProfile(_username, _age, GetGenderName(_gender))
                .Subscribe(new ResolvedSubscriber<Domain.Model.User>(GetUiResolution(), OnReceiveUserProfileFromServer,
                    OnUpdateUserProfileError));
            // Disabling the button also sets the busy flag, which blocks repeated submits until
            // the error callback re-enables it.
            SetConfirmButtonEnabled(false);
        }

        private string GetGenderName(PolicyGender gender)
        {
            return Enum.GetName(typeof(PolicyGender), gender);
        }

        private bool IsValidAge(int age)
        {
            // Accepts 1 through 99; 0, 100 and negative values fail.
            return age > 0 && age < 100;
        }

        private bool IsValidGender(PolicyGender gender)
        {
            // none is the value the screen uses when no gender is chosen.
            return gender != PolicyGender.none;
        }

        private void OnUpdateUserProfileError(Exception exception)
        {
            DLog.Error("Error to update user profile:" + exception.Message);
            // Re-enabling clears the busy flag, so the user can submit again.
            SetConfirmButtonEnabled(true);
        }

        private void SetConfirmButtonEnabled(bool enabled)
        {
            _submitRequestIsActive = !enabled;
            GetView().SetConfirmButtonEnabled(enabled);
        }

        private void OnReceiveUserProfileFromServer(Domain.Model.User user)
        {
            // The returned user is stored before the check, so the repository holds the server's
            // copy even when it has no username.
            _userRepository.store(user);
            if (user.HasUsername())
            {
                GetView().NextScreen();
                // Logs the values kept from OnConfirm, not fields of the returned user.
                LogUserProfile(_username, _age, _gender);
                _eventLogger.LogEvent(EventName.NavCoppaConfirmation);
            }
            else
            {
                DLog.Error("Error to update user profile");
            }
        }

        public void OnPrivacyPolicy()
        {
            _eventLogger.LogEvent(EventName.NavCoppaPrivacy);
            _urlOpener.OpenUrl(PrivacyLinkUrl);
        }

        private void LogUserProfile(string username, int age, PolicyGender gender)
        {
            _eventLogger.LogUserProperty(UserPropertyName.PlayerName, username);
            _eventLogger.LogUserProperty(UserPropertyName.PlayerAge, age.ToString());
            _eventLogger.LogUserProperty(UserPropertyName.PlayerGender, GetGenderName(gender));
        }
    }
}
