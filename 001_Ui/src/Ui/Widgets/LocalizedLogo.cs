/*
 * Swaps a logo image according to language. Start builds the list of supported languages from the
 * inspector's language-sprite pairs and reads the fallback language. It then wires up a
 * LocalizedComponentPresenter, which calls back into Localize or LocalizeDefault as preferences
 * change. OnDestroy detaches the presenter, which ends its subscription.
 */
using Assets.Scripts.Ui.Base;
using Assets.Scripts.Ui.Screens.Base;
using Domain.Model;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Ui.Widgets
{
    /// <summary>
    /// Marked serializable so that the pairs can be edited in the inspector.
    /// </summary>
    [Serializable]
    public class LocalizedSprite
    {
        public Language Language;
        public Sprite Sprite;
    }

    public class LocalizedLogo : BaseUIScreen<ILocalizedComponentView>, ILocalizedComponentView, BaseViewContract
    {
        public LocalizedSprite[] LocalizedSprites;
        public Image Logo;
        Language _fallbackLanguage;
        LocalizedComponentPresenter _presenter;

		public void Start()
		{
            var appComponent = ApplicationContext.Get().GetApplicationComponent();
            var availableLanguages = LocalizedSprites.Select(compoundStruct => compoundStruct.Language).ToArray();
            _fallbackLanguage = appComponent.GetLocalizationManager().GetFallbackLanguage();
            _presenter = new LocalizedComponentPresenter(appComponent.GetUserPreferencesRepository());
            _presenter.AttachView(this);
            _presenter.OnViewStarted(availableLanguages);			
		}

        public void Localize(Language language)
        {
            // First throws InvalidOperationException when no pair matches, so the fallback
            // language must also appear in LocalizedSprites. If a language is listed twice, the
            // first pair wins.
            Logo.sprite = LocalizedSprites.First(compoundStruct => compoundStruct.Language == language).Sprite;
        }

		public void LocalizeDefault()
		{
			Localize(_fallbackLanguage);
		}

		private void OnDestroy()
		{
			_presenter.DetachView();
		}
	}
}
