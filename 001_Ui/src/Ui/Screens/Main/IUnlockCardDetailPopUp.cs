using Assets.Scripts.Ui.Base;

namespace Ui.Screens.Main
{
    /// <summary>
    /// Pop-up with the details of a newly unlocked unit (categories, damage, power-up).
    /// </summary>
    public interface IUnlockCardDetailPopUp : BaseViewContract
    {
    }
}
