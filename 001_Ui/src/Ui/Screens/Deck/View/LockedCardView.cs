/*
 * Shows a locked card's artwork by loading the texture for its card code into a raw image.
 */
using UnityEngine;
using UnityEngine.UI;
using Ui.Widgets;

namespace Ui.Screens.Deck.View
{
    public class LockedCardView : MonoBehaviour
    {
        [SerializeField]
        private RawImage _cardImage;

        public void SetCardImage(string cardCode)
        {
            _cardImage.texture = CardViewUtils.GetCardTexture(cardCode);
        }
    }
}
