/*
 * Empty MonoBehaviour for the debug screen; it declares no members.
 */
using UnityEngine;

namespace Assets.Scripts.Ui.Screens.DebugTool
{
    public class DebugScreen : MonoBehaviour
    {
    }
}
