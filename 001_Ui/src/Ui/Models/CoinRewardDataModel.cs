/*
 * Holds a player's coin count before and after a change. Both values are set once in the
 * constructor and are read-only from outside.
 */
namespace Ui.Models
{
    public class CoinRewardDataModel
    {
        public int OldPlayerCoin { get; private set; }
        public int NewPlayerCoin { get; private set; }

        public CoinRewardDataModel(int oldPlayerCoin, int newPlayerCoin)
        {
            OldPlayerCoin = oldPlayerCoin;
            NewPlayerCoin = newPlayerCoin;
        }
    }
}
