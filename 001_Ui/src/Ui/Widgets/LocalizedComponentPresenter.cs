/*
 * A presenter that keeps a view's language in step with the user's preferences. OnViewStarted
 * records which languages the view supports and subscribes to the preferences stream. Each
 * emission calls Localize when the selected language is supported, and LocalizeDefault otherwise.
 * DetachView disposes the subscription.
 */
using System.Linq;
using Assets.Scripts.Ui.Base;
using Domain.Model;
using Domain.Repository;
using UniRx;
using System;

namespace Ui.Widgets
{
	public class LocalizedComponentPresenter : BasePresenter<ILocalizedComponentView>
	{
		IUserPreferencesRepository _userPreferencesRepository;
    	/// <summary>
    	/// A no-op to begin with, so DetachView before OnViewStarted still has something to call.
    	/// </summary>
    	Action _disposeObserver = ()=> {};
		Language[] _availableLanguages;

		public LocalizedComponentPresenter(IUserPreferencesRepository userPreferencesRepository)
		{
			_userPreferencesRepository = userPreferencesRepository;
		}

        public void OnViewStarted(Language[] availableLanguages)
        {
            _availableLanguages = availableLanguages;
			// Keeps the subscription's Dispose method as the action that DetachView calls later.
			_disposeObserver = _userPreferencesRepository
				.Get()
				.Subscribe(ReactToUserPreferences)
				.Dispose;
        }

        public void DetachView()
        {
            base.DetachView();
            // Runs after the base detach to end the preferences subscription.
            _disposeObserver();
        }

        void ReactToUserPreferences(UserPreferences userPreferences)
        {
			if(_availableLanguages.Contains(userPreferences.LanguageSelected))
			{
				GetView().Localize(userPreferences.LanguageSelected);
				return;
			}
			GetView().LocalizeDefault();
        }
    }
}
