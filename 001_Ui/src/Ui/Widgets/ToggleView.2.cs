using UnityEngine;
using UnityEngine.UI;

namespace Ui.Widgets
{
    /// <summary>
    /// Raised with the toggle that changed, so one handler can serve several toggles.
    /// </summary>
    public delegate void ToggleHandler(ToggleView toggle);
}
