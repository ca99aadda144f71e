/*
 * Controls one dock button's look: it caches its Button on Awake, greys the icon while selected,
 * swaps the icon sprite and toggles a count badge.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Ui.Widgets
{
    public class DockButtonView : MonoBehaviour
    {
        [SerializeField] private GameObject _badgeHolder;
        [SerializeField] private Text _badgeText;
        [SerializeField] private Image _icon;

        private Button _button;
        
        private void Awake()
        {
            // Expects a Button on the same GameObject; until Awake runs, GetButton returns null.
            _button = GetComponent<Button>();
        }

        public Button GetButton()
        {
            return _button;
        }
        
        public void SetSelected(bool selected)
        {
            // Selected greys the icon; white shows the sprite untinted.
            var iconColor = selected ? new Color(0.35f, 0.35f, 0.35f) : Color.white;
            _icon.color = iconColor;
        }

        public void SetIcon(Sprite icon)
        {
            _icon.sprite = icon;
        }

        public void ShowBadge(int count)
        {
            _badgeHolder.SetActive(true);
            _badgeText.text = count.ToString();
        }

        public void HideBadge()
        {
            _badgeHolder.SetActive(false);
        }
    }
}
