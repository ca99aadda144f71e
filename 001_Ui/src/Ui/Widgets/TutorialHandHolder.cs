/*
 * Shows or hides this object, creating the tutorial hand child from a Resources prefab on the
 * first show and reusing it after that.
 */
using UnityEngine;

namespace Ui.Widgets
{
    public class TutorialHandHolder : MonoBehaviour
    {
        private const string HandTutorialPrefab = "UI/Views/Tutorial/HandClickTutorial";
        
        private GameObject _tutorialHand;

        public void Show(bool show)
        {
            if (show && _tutorialHand == null)
            {
                Load();
            }
            gameObject.SetActive(show);
        }

        private void Load()
        {
            var handPrefab = Resources.Load<GameObject>(HandTutorialPrefab);
            // Passing false keeps the prefab's local placement under this transform.
            _tutorialHand = Instantiate(handPrefab, transform, false);
        }
    }
}
