/*
 * View contract for opening a reward: it shows a coin amount and closes its dialog.
 */
using Assets.Scripts.Ui.Base;

namespace Ui.Screens.Rewards
{
    public interface IOpenRewardView : BaseViewContract
    {
        void CloseDialog();
        void SetRewardCoinsData(int coins);
    }
}
