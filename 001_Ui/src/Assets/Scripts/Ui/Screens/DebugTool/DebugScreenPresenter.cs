/*
 * Presenter type for the debug screen with no fields or methods.
 */
namespace Assets.Scripts.Ui.Screens.DebugTool
{
    public class DebugScreenPresenter
    {
    }
}
