/*
 * Animates a category's background icon when a card is dealt, using DOTween scale tweens.
 */
using DG.Tweening;
using UnityEngine;

namespace Ui.Screens.Battle
{
    public class CategoryContainerView : MonoBehaviour
    {
        [SerializeField] private GameObject _backgroundIcon;

        public GameObject BackgroundIcon => _backgroundIcon;

        public void AnimateBackgroundIconToDealCard(TweenCallback onComplete)
        {
            _backgroundIcon.transform.localScale = Vector3.zero;
            _backgroundIcon.SetActive(true);
            _backgroundIcon.transform.DOScale(1.6f, 0.4f).OnComplete(() =>
            {
                // onComplete runs at full 1.6 scale before the shrink starts, and afterwards the
                // icon stays active at zero scale.
                onComplete();
                _backgroundIcon.transform.DOScale(0, 0.5f).SetDelay(0.3f);
            });
        }
    }
}
