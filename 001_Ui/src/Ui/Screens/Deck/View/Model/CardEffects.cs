/*
 * Fades a component's UI in with DOTween.
 */
using DG.Tweening;
using UnityEngine;

namespace Ui.Screens.Deck.View.Model
{
    public class CardEffects
    {
        const float FadeDuration = 0.4f;

        /// <summary>
        /// Needs a CanvasGroup on the same GameObject. Alpha is set to 0, then tweened to 1 over
        /// 0.4 seconds, and the argument is returned for chaining.
        /// </summary>
        public static Component FadeIn(Component collectionCardView)
        {
            CanvasGroup canvasGroup = collectionCardView.GetComponent<CanvasGroup>();
            canvasGroup.alpha = 0f;
            canvasGroup.DOFade(1f, FadeDuration);
            return collectionCardView;
        }
    }
}
