/*
 * Turns each Escape key press into a back press for the IBackPressedHandler components on this
 * object and its children. GetComponentsInChildren without the flag returns only active ones.
 */
using UnityEngine;

namespace Ui.BackButton {
    public class BackButtonBehaviour : MonoBehaviour {
        private BackButtonDispatcher _backButtonDispatcher;

        private void Start() {
            _backButtonDispatcher = new BackButtonDispatcher();
        }

        private void Update() {
            if(Input.GetKeyDown(KeyCode.Escape)) {
                OnBackButtonPressed();
            }
        }

        private void OnBackButtonPressed() {
            IBackPressedHandler[] handlers = GetComponentsInChildren<IBackPressedHandler>();

            _backButtonDispatcher.OnBackPressed(handlers);
        }
    }
}
