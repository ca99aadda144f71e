/*
 * A detail pop-up for a newly unlocked card. SetData logs the unlock, then fills in the name,
 * token, power-up icon with a category-colored background, category images and attack damage, and
 * stores the accept callback. The accept button closes the screen and then runs that callback. A
 * second button opens the unit stats screen and closes both the main screen and this pop-up.
 */
using System.Collections.Generic;
using Assets.Scripts.Ui;
using Assets.Scripts.Ui.Base;
using Assets.Scripts.Ui.Screens.Base;
using Assets.Scripts.Ui.Screens.StatsScreen;
using Game.PowerUp;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Assets.Scripts.Localization;
using Assets.Scripts.Data.Log.Amplitude;
using System.Linq;
using System;
using Ui.Screens.Battle;
using Ui.Widgets;
using Utils.Subscriber;

namespace Ui.Screens.Main
{
    public class UnlockCardDetailPopUp : BaseUIScreen<IUnlockCardPopUp>, IUnlockCardDetailPopUp,
        IDataSettableUIScreen<UnlockCardDetailData>, BaseViewContract
    {
        [SerializeField] private Text _cardNameText;
        [SerializeField] private RawImage _cardTokenImage;
        [SerializeField] private Button _acceptButton;
        [SerializeField] private Button _viewUnitDetailsButton;
        /// <summary>
        /// Each container needs children named Card and Attack, which SetData looks up. Index 1 is
        /// shown or hidden by the category count.
        /// </summary>
        [SerializeField] private GameObject[] _cardCategoryContainers;
        [SerializeField] private Image _powerUpTokenImage;
        [SerializeField] private Image _powerUpTokenBackground;
        [SerializeField] private CategoryConfig[] _categoryImages;
        
        private const string ColorsPath = "Configuration/PowerUpButtonColors";
        private const string PowerUpPath = "PrototypePowerUpsIcon/";

        private List<Image> _cardCategoryImages;
        private List<Text> _cardDamageTexts;
        
        private string _cardCode;

        private Action _okCallback;
        private PowerUpButtonColors _colors;

        private void Start()
        {
            base.Start();
            _acceptButton.onClick.AddListener(CloseUI);
            // Listeners run in order: the pop-up closes, then the callback stored by SetData runs.
            // SetData must run first, because the callback is called without a null check.
            _acceptButton.onClick.AddListener(() => _okCallback());
            _viewUnitDetailsButton.onClick.AddListener(ViewUnitDetails);
        }

        private void ViewUnitDetails()
        {
            var statScreenInfo = new StatScreenInfo(_cardCode, true, true);
            // Opens the stats screen for this card, then closes the main screen, hides the dock
            // and closes this pop-up.
            UiManager.ShowScreen<StatScreenInfo>("UnitStatsScreen", statScreenInfo, true);
            UiManager.CloseScreen(AppScreens.MainScreen);
            UiManager.HideDock();
            CloseUI();
        }

        private void SetToken(string cardCode)
        {
            try
            {
                Texture cardTexture = CardViewUtils.GetPopUpTexture(cardCode);
                _cardTokenImage.texture = cardTexture;
            }
            catch (Exception e)
            {
                // A failed texture lookup is only written to the console, and the image keeps its
                // previous texture.
                Console.WriteLine(e);
            }
        }

        private void SetName(string cardCode)
        {
            var localizableParameters = new Dictionary<string, object> { { "code", cardCode } };
            _cardNameText.GetComponent<LabelLocalization>().RefreshTemplateLabel(localizableParameters);
        }

        public void SetData(UnlockCardDetailData data)
        {
            LogCharacterUnlocked(data.GetCardCode());
            // The colors must load before SetPowerUpTokenImage, which reads _colors for the
            // background.
            LoadCategoryColors();
            _cardCategoryImages = new List<Image>();
            _cardDamageTexts = new List<Text>();
            // The lists are rebuilt on every SetData call: one Card image and one Attack text per
            // container, in container order.
            foreach (var powerUpItem in _cardCategoryContainers)
            {
                _cardCategoryImages.Add(powerUpItem.transform.Find("Card").GetComponent<Image>());
                _cardDamageTexts.Add(powerUpItem.transform.Find("Attack").GetComponent<Text>());
            }

            _cardCode = data.GetCardCode();
            SetName(data.GetCardCode());
            SetToken(data.GetCardCode());
            // The power-up code is lowercased to form the resource path, so "ABC" loads
            // PrototypePowerUpsIcon/abc. The first category picks the background color, so the
            // category list must not be empty.
            SetPowerUpTokenImage(data.GetLevelConfigurationPowerUpToUnlockCode().ToLower(), data.GetCategories().First());
            SetCardCategories(data.GetCategories());
            SetCardDamage(data.GetAttackDamage());
            SetAcceptButtonCallback(data.GetOkCallback());
        }

        private void LogCharacterUnlocked(string cardCode)
        {
            var eventLogger = ApplicationContext.Get().GetApplicationComponent().GetAmplitudeEventLogger();
            var eventParameters = new Dictionary<string, object>
            {
                {PropertyName.UnitName.ToString(), cardCode}
            };
            eventLogger.LogEventWithData(EventName.CharacterUnlocked, eventParameters);
        }

        private void LoadCategoryColors()
        {
            _colors = Resources.Load<PowerUpButtonColors>(ColorsPath);
        }

        private void SetCardCategories(List<string> categoryNames)
        {
            // Container 1 shows only when there are two or more categories. Category i sets the
            // image in container i, so there can be no more categories than containers. Each name
            // must exactly match a configured Name, or First throws. Example: a single category
            // fills container 0 and hides container 1.
            _cardCategoryContainers[1].SetActive(categoryNames.Count > 1);
            for (var i = 0; i < categoryNames.Count; i++)
            {
                var categorySprite = _categoryImages.First(categoryImage => categoryImage.Name.Equals(categoryNames[i])).Image;
                _cardCategoryImages[i].sprite = categorySprite;
            }
        }

        private void SetCardDamage(int damage)
        {
            // Every container shows the same damage value, including hidden ones.
            foreach (var text in _cardDamageTexts)
            {
                text.text = damage.ToString();
            }
        }

        private void SetAcceptButtonCallback(Action okCallback)
        {
            _okCallback = okCallback;
        }
        
        private void SetPowerUpTokenImage(string powerUpTokenName, string categoryName)
        {
            var powerUpTokenImage = Resources.Load<Sprite>(PowerUpPath + powerUpTokenName);
            _powerUpTokenImage.sprite = powerUpTokenImage;
            _powerUpTokenBackground.color = _colors.GetBackgroundColor(categoryName);
        }

        private void CloseUI()
        {
            // Closes the screen by its name rather than by its type.
            UiManager.CloseScreen("UnlockCharacterPopUp");
        }
        
        IRxHttpResolution BaseViewContract.GetUiResolution()
         {
             return GetUiResolution();
         }        }
}
