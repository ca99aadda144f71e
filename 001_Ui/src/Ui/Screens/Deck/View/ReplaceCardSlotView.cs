/*
 * Shows a slot holding a copy of a chosen card. The copy is stretched to fill the holder and shown
 * fully opaque, while the original is deactivated. Hide deactivates the slot and destroys every
 * copy under the holder.
 */
using UnityEngine;

namespace Ui.Screens.Deck.View
{
    public class ReplaceCardSlotView : MonoBehaviour
    {
        [SerializeField]
        private Transform _replaceCardSlotHolder;


        public void ShowReplaceCardSlotWithCard(GameObject selectedCardToAddToDeck)
        {
            gameObject.SetActive(true);
            // The copy is placed under the holder with the original's layout values, so they are
            // reset below.
            GameObject copyOfSelectedCardToAddToDeck = Instantiate(selectedCardToAddToDeck, _replaceCardSlotHolder);
            RectTransform rectTransform = copyOfSelectedCardToAddToDeck.transform.GetComponent<RectTransform>();
            // Anchors 0 to 1 with zero offsets stretch the copy over the whole holder. Pivot,
            // position and scale are reset so it sits centered at natural size.
            rectTransform.anchorMin = Vector2.zero;
            rectTransform.anchorMax = Vector2.one;
            rectTransform.offsetMin = Vector2.zero;
            rectTransform.offsetMax = Vector2.zero;
            rectTransform.pivot = new Vector2(0.5f, 0.5f);
            rectTransform.localPosition = Vector3.zero;
            rectTransform.localScale = Vector3.one;
            
            selectedCardToAddToDeck.SetActive(false);
            // Alpha is forced to 1 so the copy shows even if the original's CanvasGroup was
            // mid-fade when cloned.
            copyOfSelectedCardToAddToDeck.GetComponent<CanvasGroup>().alpha = 1;
        }


        public void Hide()
        {
            gameObject.SetActive(false);

            // Destroy takes effect at the end of the frame, so destroying children while iterating
            // the holder is allowed.
            foreach (Transform replaceCardSlot in _replaceCardSlotHolder)
            {
                Destroy(replaceCardSlot.gameObject);
            }
        }
    }
}
