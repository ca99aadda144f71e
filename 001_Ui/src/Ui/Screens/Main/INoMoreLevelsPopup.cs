using Assets.Scripts.Ui.Base;

namespace Ui.Screens.Main
{
    /// <summary>
    /// Pop-up shown when no level is left to play; it only closes.
    /// </summary>
    public interface INoMoreLevelsPopup : BaseViewContract
    {
    }
}
