/*
 * Animate turns on and plays the skull particle effect, then reveals the icon Delay (0.2) seconds
 * later, using an empty DOTween sequence as a timer. Hide turns both off again.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Ui.Screens.MatchOver
{
    public class EnemySkullView : MonoBehaviour
    {
        public const float Delay = 0.2f;
        
        [SerializeField] private Image _icon;
        [SerializeField] private ParticleSystem _skullVfx;

        public void Animate()
        {
            _skullVfx.gameObject.SetActive(true);
            _skullVfx.Play();

            DOTween.Sequence().SetDelay(Delay).OnComplete(() => _icon.gameObject.SetActive(true));
        }

        public void Hide()
        {
            _icon.gameObject.SetActive(false);
            _skullVfx.gameObject.SetActive(false);
        }
    }
}
