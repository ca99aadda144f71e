/*
 * Renders one world card in the world picker. The card can show a real world, with its ordinal,
 * localized title and level range, or a placeholder for worlds to come. The presenter's view
 * creates one card per world and then positions and scales them through SetPosition and SetScale.
 * A card is switched to its unlocked look only when its ordinal is at or below the player's
 * current world; otherwise it keeps the locked look it starts with.
 */
using DG.Tweening;
using Domain.Model;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Localization;
using Configuration.Levels;

namespace Assets.Scripts.Ui.Screens.World
{
    public class WorldView : MonoBehaviour, IWorldView
    {
        /// <summary>
        /// Stored by both setup methods before any text is set, because SetTitle and SetLevelsText
        /// use it.
        /// </summary>
        private ILocalizationManager _localizationManager;

        public Image WorldBackgroundImage;
        public Text OrdinalText;
        public Text Title;
        public Text LevelsText;
        /// <summary>
        /// Localization key used as the placeholder card's title.
        /// </summary>
        public string ComingSoonText;
        /// <summary>
        /// Localization key used as the placeholder card's level line.
        /// </summary>
        public string NewLevelsText;
        public GameObject TabLocked;
        public GameObject TabUnlocked;
        public GameObject BackgroundLocked;
        public GameObject BackgroundUnlocked;
        public GameObject BorderLocked;
        public GameObject BorderSelected;
        public GameObject BorderUnselected;
        public GameObject LockImage;

        public int Ordinal { get; private set; }
        /// <summary>
        /// Not set anywhere in this class; other code writes it for the snapping and scaling logic.
        /// </summary>
        public float DistanceToCenter { get; set; }

        public void SetData(ILocalizationManager localizationManager, WorldConfiguration worldConfiguration, WorldDefinition worldDefinition, int currentWorldOrdinal)
        {
            _localizationManager = localizationManager;
            Ordinal = worldConfiguration.Ordinal;
            SetOrdinalText();
            SetTitle(worldConfiguration.Title);
            SetLevelsText(worldDefinition);
            
            // Cards past the current world are left in their locked state, with no lock widgets
            // changed here.
            if(worldConfiguration.Ordinal <= currentWorldOrdinal)
                SetUnlocked(worldConfiguration, currentWorldOrdinal);
        }

        /// <summary>
        /// Builds the card shown after the last world. It uses the given ordinal, the coming-soon
        /// title and the new-levels text, and never unlocks.
        /// </summary>
        public void SetPlaceholderData(ILocalizationManager localizationManager, int ordinal)
        {
            _localizationManager = localizationManager;
            Ordinal = ordinal;
            SetOrdinalText();
            SetTitle(ComingSoonText);
            SetLevelsText(null);
        }

        public Vector3 GetPosition()
        {
            return transform.position;
        }

        /// <summary>
        /// Lays cards out in a row by ordinal, with world 1 at x = 0. With a distance of 400, world
        /// 3 sits at x = 800.
        /// </summary>
        public void SetPosition(float distanceBetweenWorlds)
        {
            Vector3 position = Vector3.zero;
            position.x = (Ordinal - 1) * distanceBetweenWorlds;
            GetComponent<RectTransform>().anchoredPosition = position;
        }

        public void SetScale(float scale, float duration)
        {
            transform.DOScale(scale, duration);
        }

        private void SetBackgroundImage(Sprite sprite)
        {
            WorldBackgroundImage.sprite = sprite;
        }

        private void SetOrdinalText()
        {
            OrdinalText.text = Ordinal.ToString();
        }

        private void SetTitle(string text)
        {
            Title.text = _localizationManager.GetText(text);
        }

        /// <summary>
        /// The label's current text is used as the localization key and is then overwritten, so
        /// this has to run while the label still holds its key. A real world shows the localized
        /// label plus its range, such as "Levels 1-20". The placeholder (null definition) shows the
        /// NewLevelsText translation instead.
        /// </summary>
        private void SetLevelsText(WorldDefinition worldDefinition)
        {
            string localizedLevelsText = _localizationManager.GetText(LevelsText.text);

            LevelsText.text = worldDefinition == null ? _localizationManager.GetText(NewLevelsText) :
                string.Format("{0} {1}-{2}", localizedLevelsText, worldDefinition.StartingLevel, worldDefinition.LastLevel);
        }

        /// <summary>
        /// Switches every locked widget off and the unlocked ones on. The world's menu background
        /// is applied before it is shown.
        /// </summary>
        private void SetUnlocked(WorldConfiguration worldConfiguration, int currentWorldOrdinal)
        {
            SetBackgroundImage(worldConfiguration.MenuBackground.sprite);
            TabLocked.SetActive(false);
            BackgroundLocked.SetActive(false);
            BorderLocked.SetActive(false);
            LockImage.SetActive(false);
            TabUnlocked.SetActive(true);
            BackgroundUnlocked.SetActive(true);
            WorldBackgroundImage.gameObject.SetActive(true);
            SetUnlockedBorder(worldConfiguration, currentWorldOrdinal);
        }

        /// <summary>
        /// Only turns one border on and never turns the other off, so each card relies on starting
        /// with both off.
        /// </summary>
        private void SetUnlockedBorder(WorldConfiguration worldConfiguration, int currentWorldOrdinal)
        {
            if (worldConfiguration.Ordinal == currentWorldOrdinal)
            {
                BorderSelected.SetActive(true);
            }
            else
            {
                BorderUnselected.SetActive(true);
            }
        }
    }
}
