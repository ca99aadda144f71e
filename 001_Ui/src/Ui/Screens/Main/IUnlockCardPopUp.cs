using Assets.Scripts.Ui.Base;

namespace Ui.Screens.Main
{
    /// <summary>
    /// Pop-up that shows a newly unlocked unit.
    /// </summary>
    public interface IUnlockCardPopUp : BaseViewContract
    {
    }
}
