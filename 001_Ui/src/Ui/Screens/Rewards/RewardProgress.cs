/*
 * Plain data holder for a reward progress time; it has no behaviour.
 */
namespace Ui.Screens.Rewards
{
    public class RewardProgress
    {
        public int Time;
    }
}
