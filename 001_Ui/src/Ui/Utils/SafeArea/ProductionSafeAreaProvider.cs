using UnityEngine;

namespace Ui.Utils.SafeArea
{
    /// <summary>
    /// The safe area the device reports.
    /// </summary>
    public class ProductionSafeAreaProvider : ISafeAreaProvider
    {
        public Rect Get()
        {
            return Screen.safeArea;
        }
    }
}
