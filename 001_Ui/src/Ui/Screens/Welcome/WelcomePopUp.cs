/*
 * Shows a welcome popup that closes when its shadowed background is tapped. Start creates a
 * WelcomePresenter, attaches it and sends background clicks to it. The presenter then calls Close,
 * which removes the screen and raises OnPopUpClosed.
 */
using Assets.Scripts.Ui.Screens.Base;
using UnityEngine;
using UnityEngine.UI;

namespace Ui.Screens.Welcome
{
    public class WelcomePopUp : BaseUIScreen<IWelcomeView>, IWelcomeView
    {
        public delegate void CloseDelegate();
        
        [SerializeField]
        private Button _backgroundShadow;

        public event CloseDelegate OnPopUpClosed;

        void Start()
        {
            base.Start();

            WelcomePresenter welcomePresenter = new WelcomePresenter();
            welcomePresenter.AttachView(this);

            _backgroundShadow.onClick.AddListener(welcomePresenter.BackgroundClicked);
        }

        public void Close()
        {
            CloseUI();
            
            // The event is null when nothing has subscribed, so it is checked before it is raised.
            if (OnPopUpClosed != null)
            {
                OnPopUpClosed();
            }
        }
    }
}
