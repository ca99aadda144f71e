/*
 * Shows one player's name and hero model at match end. A null or empty name leaves the label's
 * text as it is and enables any LabelLocalization on the label to supply the fallback; a real name
 * is written and the fallback disabled. SetHero loads the hero under HeroHolder and plays the win
 * or lose animation.
 */
using Assets.Scripts.Localization;
using Ui.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Ui.Screens.MatchOver
{
    public class PlayerMatchOverView : MonoBehaviour
    {
        private const string WinAnimationName = "Win";
        private const string LoseAnimationName = "Lose";
        
        public Text Name;
        public Transform HeroHolder;

        /// <summary>
        /// May be null when the label has no LabelLocalization; EnableFallbackName checks for that.
        /// </summary>
        private LabelLocalization _fallbackName;
        private readonly ModelLoader _modelLoader = new HeroModelLoader();

        public void Awake()
        {
            _fallbackName = Name.GetComponent<LabelLocalization>();
            // The fallback starts disabled; SetName turns it on only when no name is given.
            EnableFallbackName(false);
        }

        private void EnableFallbackName(bool enabled)
        {
            if (_fallbackName != null)
            {
                _fallbackName.enabled = enabled;
            }
        }

        public void SetName(string playerName)
        {
            var hasName = !string.IsNullOrEmpty(playerName);
            if (hasName)
            {
                Name.text = playerName;
            }

            EnableFallbackName(!hasName);
        }

        public void SetHero(string hero, bool hasWon)
        {
            _modelLoader.LoadModel(hero, HeroHolder);
            // The animation is played right after the model is loaded, so SetHero must receive a
            // hero the loader can place under HeroHolder.
            _modelLoader.PlayAnimation(hasWon ? WinAnimationName : LoseAnimationName);
        }

        public void ShowName(bool show)
        {
            Name.gameObject.SetActive(show);
        }
    }
}
