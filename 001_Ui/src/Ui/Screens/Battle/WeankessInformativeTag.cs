/*
 * Three setters fill the tag's parts independently: the background colour, the weakness caption
 * built from the category's display name, and the icon loaded from Resources by the raw category
 * string.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Ui.Screens.Battle
{
    /// <summary>
    /// Tag that slides in to tell which category the current enemy is weak to.
    /// </summary>
    public class WeankessInformativeTag : MonoBehaviour
    {
        private const string CategoryIconsPath = "Textures/CategoryIcons/";

        [SerializeField] private Image _background;
        [SerializeField] private Text _weaknessText;
        [SerializeField] private Image _categoryIcon;

        public void SetBackgroundColor(Color color)
        {
            _background.color = color;
        }

        public void SetWeaknessText(string category)
        {
            _weaknessText.text = "DÉBIL A " + CategoryUtils.CategoryNameFrom(category);
        }

        public void SetCategoryIcon(string category)
        {
            // Resources.Load returns null when no sprite exists under the icons path for this
            // category, which leaves the image without a sprite.
            _categoryIcon.sprite = Resources.Load<Sprite>(CategoryIconsPath + category);
        }
    }
}
