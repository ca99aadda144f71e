/*
 * Card item for a card not yet discovered. A click builds a generic popup titled with the
 * localized character name. Its body gives the unlock level from the level definition repository,
 * or a not-available text, and its illustration path is built from the card code. SetCardImage
 * must run before any click, since it stores the code every popup string uses.
 */
using Assets.Scripts.Localization;
using Domain.Model;
using Domain.Repository;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Ui.Base;
using Ui.Widgets;
using Utils;

namespace Ui.Screens.Deck.View
{
    public class ToBeDiscoveredCardView : MonoBehaviour
    {
        [SerializeField]
        private RawImage _cardImage;

        private const string AcceptButtonText = "Aceptar";
        private const string DescriptionText = "Este personaje se libera en nivel ";
        private const string DescriptionNoAvailable = "Este personaje aun no esta disponible para desbloquear";
        private const string UnitTokenAssetsPath = "Textures/TokensPopup/";
        /// <summary>
        /// Localization key is this prefix followed by the card code.
        /// </summary>
        private const string CharacterNameLocalizationKeyPrefix = "TID_cham_name_";
        private const UnityEngine.Events.UnityAction NoActionButton = null;

        private IObservable<Unit> ClickedCardEventObservable { get; set; }
        private string CardCode { get; set; }
        private ILocalizationManager _localizationManager;
        private ILevelDefinitionRepository _levelDefinitionRepository;
        private IUiManager _uiManager;

        public void Awake()
        {
            // Destroy is deferred to the end of the frame, so the rest of Awake still runs for an
            // unparented instance.
            if (transform.parent == null)
            {
                Destroy(gameObject);
            }
            
            ClickedCardEventObservable = GetComponent<Button>().OnClickAsObservable();
            // Subscribed once per instance here; each click opens a new popup.
            ClickedCardEventObservable.Subscribe(_ => OnCardButtonClicked());
            _localizationManager = ApplicationContext.Get().GetApplicationComponent().GetLocalizationManager();
            _levelDefinitionRepository = ApplicationContext.Get().GetApplicationComponent().GetLevelDefinitionRepository();
            _uiManager = ApplicationContext.Get().GetApplicationComponent().GetUIManager();
        }

        private void OnCardButtonClicked()
        {
            _uiManager.BuildGenericPopUp()
                .SetTitleText(GetCardName())
                .SetBodyText(GetUnlockLevelDescriptionOrNone())
                .SetAcceptButtonText(AcceptButtonText)
                .SetAcceptAction(() => { })
                .SetIlustration(UnitTokenAssetsPath + CardCode);
        }

        private string GetCardName()
        {
            return _localizationManager.GetText(CharacterNameLocalizationKeyPrefix + CardCode);
        }

        /// <summary>
        /// Given a definition at level 5, the result is DescriptionText followed by "5"; without
        /// one, DescriptionNoAvailable.
        /// </summary>
        private string GetUnlockLevelDescriptionOrNone()
        {
            Maybe<LevelDefinition> levelDefinition = _levelDefinitionRepository.GetByCharacterCode(CardCode);
            return levelDefinition.HasValue()
                ? DescriptionText + levelDefinition.Value.Level
                : DescriptionNoAvailable;
        }

        public void SetCardImage(string cardCode)
        {
            CardCode = cardCode;
            _cardImage.texture = CardViewUtils.GetCardTexture(cardCode);
        }
    }
}
