using Assets.Scripts.Ui.Base;

namespace Ui.Screens.Roulette
{
    /// <summary>
    /// Pop-up that shows the boost just claimed from the daily reward; it takes its data through
    /// SetData and only closes.
    /// </summary>
    public interface IDailyRewardPopUp : BaseViewContract
    {
    }
}
