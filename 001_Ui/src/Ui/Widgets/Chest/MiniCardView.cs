/*
 * Shows a chest card's count and rarity. SetData only stores the values and marks them dirty. The
 * next Update copies them into the text and image components once, so several SetData calls in one
 * frame cost a single refresh and only the last values show.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Ui.Widgets.Chest
{
    public class MiniCardView : MonoBehaviour
    {

        public Text Amount;
        public Text Rarity;
        public Image Card;

        private Color _rarityColor;
        private int _cardsAmount;
        private string _rarity;
        private bool _isDirty;

        public void SetData(string rarity, Color rarityColor, int cardsAmount)
        {
            _rarity = rarity;
            _cardsAmount = cardsAmount;
            _rarityColor = rarityColor;
            _isDirty = true;
        }

        /// <summary>
        /// Update runs only while the object is active, so values set on a hidden card are applied
        /// when it becomes active.
        /// </summary>
        void Update()
        {
            if (_isDirty == false)
            {
                return;
            }
            Amount.text = _cardsAmount.ToString();
            Amount.color = _rarityColor;
            Card.color = _rarityColor;
            Rarity.text = _rarity;
            _isDirty = false;
        }
    }
}
