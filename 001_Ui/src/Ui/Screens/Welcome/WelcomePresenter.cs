/*
 * Handles the welcome popup's background tap. It logs an analytics event and then tells the view
 * to close. The event logger comes from the application context when the presenter is constructed,
 * so that context must be ready by then.
 */
using Assets.Scripts.Data.Log.Amplitude;
using Assets.Scripts.Ui.Base;

namespace Ui.Screens.Welcome
{
    public class WelcomePresenter : BasePresenter<IWelcomeView>
    {
        private readonly IEventLogger _eventLogger;

        public WelcomePresenter()
        {
            _eventLogger = ApplicationContext.Get().GetApplicationComponent().GetAmplitudeEventLogger();
        }

        public void BackgroundClicked()
        {
            // Logs the event before closing, so it is recorded before the view is removed.
            LogDialogCloud();

            GetView().Close();
        }

        private void LogDialogCloud()
        {
            _eventLogger.LogEvent(EventName.DialogCloud);
        }
    }
}
