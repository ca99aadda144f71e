/*
 * Shows a given set of languages as instantiated item views, highlights the chosen one, and passes
 * selections, close clicks and back presses to a presenter. Start creates the lookup dictionary
 * and the presenter, then starts the presenter. Items are keyed by their LanguageModel, so a
 * selection can be marked by model. Closing returns to the user preferences screen.
 */
namespace Ui.Screens.SelectLanguagePopup
{
    using Assets.Scripts.Localization;
    using Assets.Scripts.Ui.Base;
    using Assets.Scripts.Ui.Screens.Base;
    using Injection.Components;
    using UnityEngine;
    using UnityEngine.UI;
    using global::Ui.Models;
    using global::UnityEngine.Events;
    using Sound;
    using System.Collections.Generic;

    public class SelectLanguageView : BaseUIScreen<ISelectLanguageView>, ISelectLanguageView
    {
        public Transform Container;
        public GameObject LanguageItemPrefab;
        public Button CloseButton;
		private SelectLanguagePresenter _presenter;
		private ISoundManager _soundFxManager;
		private Dictionary<LanguageModel,LanguageItemView> _languageItems;
		private LanguageItemView _selectedItem;

		void Start()
        {
			base.Start();
			IApplicationComponent applicationComponent = ApplicationContext.Get().GetApplicationComponent();
			// Created before the presenter starts, so the dictionary already exists if the
			// presenter fills the list while starting.
			_languageItems = new Dictionary<LanguageModel,LanguageItemView>();
			_presenter = new SelectLanguagePresenter(applicationComponent.GetLocalizationManager(), applicationComponent.GetUserPreferencesRepository());
			_presenter.AttachView(this);
			_presenter.OnViewStarted();
			_soundFxManager = applicationComponent.GetSoundFxManager();

			// Two listeners run in order on each click: the sound plays first, then the presenter
			// handles the close.
			this.CloseButton.onClick.AddListener(new UnityAction(this.PlayButtonPressed));
			this.CloseButton.onClick.AddListener(new UnityAction(this.HandleCloseButton));
		}

		public void SetAvailableLanguages(LanguageModel[] languages) {
			foreach (LanguageModel lang in languages) {
				GameObject viewInstance = Instantiate(LanguageItemPrefab);
				LanguageItemView languageItem = viewInstance.GetComponent<LanguageItemView>();
				languageItem.SetLanguage(lang);
				// Each selection goes to the presenter and also plays the press sound.
				languageItem.OnLanguageSelected += _presenter.OnSelectLanguage;
				languageItem.OnLanguageSelected += delegate(LanguageModel _) {
					this.PlayButtonPressed();
				};
				// Passing false keeps the prefab's local layout values under Container instead of
				// its world position.
				languageItem.transform.SetParent(Container, false);
				// Add throws on a language passed twice, and SetSelectedLanguage throws for a
				// language never passed here.
				_languageItems.Add(lang, languageItem);
			}
		}

		public void SetSelectedLanguage(LanguageModel selectedLanguage) {
			// Only one item is active at a time, so the previous one is turned off first.
			if (_selectedItem != null)
			{
				_selectedItem.SetActive(false);
			}
			_selectedItem = _languageItems[selectedLanguage];
			_selectedItem.SetActive(true);
		}
		
		public void ClosePopUp()
		{
			CloseUI();
			// Reopens the preferences screen on top after this one closes.
			UiManager.ShowScreenOnTop("UserPreferencesPopup", true);
		}

		public override string GetScreenPrefabName()
        {
            return "SelectLanguagePopup";
        }

        void HandleCloseButton()
        {
            this._presenter.CloseButtonClicked();
        }

        void PlayButtonPressed()
        {
            this._soundFxManager.Play(SoundsId.UiPressButton);
        }

        public override int GetOrder() => 100;

	    public override bool OnBackPressed()
	    {
			// Back goes through the same presenter path as the close button.
			this._presenter.CloseButtonClicked();
		    return true;
	    }
    }
}
