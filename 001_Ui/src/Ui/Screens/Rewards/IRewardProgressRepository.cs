/*
 * Holds reward progress. Store takes no argument, so whatever it saves comes from the repository's
 * own state, including the settable flag.
 */
namespace Ui.Screens.Rewards
{
    public interface IRewardProgressRepository
    {
        bool IsRewardAvailableAlreadyShowed { get; set; }
        void Store();
        RewardProgress Get();
    }
}
