/*
 * Supplies the screen's safe area as a Unity Rect for layout code to fit into.
 */
using UnityEngine;

namespace Ui.Utils.SafeArea
{
    public interface ISafeAreaProvider
    {
        Rect Get();
    }
}
