/*
 * Names the canvas UiManager parents this screen under; Main if absent.
 */
using UnityEngine;

namespace Ui.Base {
    public class CanvasSelector : MonoBehaviour {
        public CanvasPosition CanvasPosition;
    }
}
