/*
 * Turns the error cases routed by ResolutionByCase into popups built through the UI manager.
 * Forbidden, bad-request and generic exceptions show a popup whose accept action does nothing.
 * Unauthorized errors show a popup with the same texts, but accepting it calls Restart on the UI
 * manager. The exception passed in is never read, so every case in a category gets identical text.
 */
using System;
using Assets.Scripts.Data.Exception;
using Assets.Scripts.Ui.Base;
using Assets.Scripts.Ui.Screens.Base;
using Utils.Subscriber;

namespace Ui.Base
{
    public class UiResolution<T> : ResolutionByCase where T : BaseViewContract
    {
        /// <summary>
        /// Three localization keys shared by every popup here, so the relogin and generic popups
        /// look the same to the player.
        /// </summary>
        private const string ErrorPopUpTitleLocalizationTemplateKey = "TID_oops";
        private const string ErrorPopUpBodyLocalizationTemplateKey = "TID_unknown_error";
        private const string PopUpAcceptLocalizationTemplateKey = "TID_accept";

        private readonly BaseUIScreen<T> _view;
        private readonly IUiManager _uiManager;

        public UiResolution(BaseUIScreen<T> view, IUiManager uiManager)
        {
            _view = view;
            _uiManager = uiManager;
        }

        protected override void OnForbidden(ClientApplicationException exception)
        {
            ShowGenericPopup();
        }

        protected override void OnUnauthorized(ClientApplicationException exception)
        {
            ShowReloginPopup();
        }

        /// <summary>
        /// Uses the same keys as ShowGenericPopup; only the accept action differs, which routes to
        /// OnReloginPopUpAccepted.
        /// </summary>
        private void ShowReloginPopup()
        {
            _uiManager.BuildGenericPopUp()
                .SetTitleKey(ErrorPopUpTitleLocalizationTemplateKey)
                .SetBodyKey(ErrorPopUpBodyLocalizationTemplateKey)
                .SetAcceptButtonKey(PopUpAcceptLocalizationTemplateKey)
                .SetAcceptAction(OnReloginPopUpAccepted);
        }
        
        protected override void OnBadRequest(ClientApplicationException exception)
        {
            ShowGenericPopup();
        }

        /// <summary>
        /// Public, unlike the other overrides, and it accepts any System.Exception rather than only
        /// ClientApplicationException.
        /// </summary>
        public override void OnGenericException(System.Exception exception)
        {
            ShowGenericPopup();
        }

        /// <summary>
        /// The empty lambda means accepting does nothing beyond what the popup itself does.
        /// </summary>
        private void ShowGenericPopup()
        {
            _uiManager.BuildGenericPopUp()
                .SetTitleKey(ErrorPopUpTitleLocalizationTemplateKey)
                .SetBodyKey(ErrorPopUpBodyLocalizationTemplateKey)
                .SetAcceptButtonKey(PopUpAcceptLocalizationTemplateKey)
                .SetAcceptAction(() => { });
        }

        private void OnReloginPopUpAccepted()
        {
            _uiManager.Restart();
        }
    }
}
