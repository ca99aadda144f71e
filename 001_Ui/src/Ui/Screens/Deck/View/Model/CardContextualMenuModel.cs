/*
 * Immutable data for a card's context menu: copies and coins held against those needed to upgrade.
 * The upgradeable flag is passed in by the caller, not worked out from those numbers.
 */
namespace Ui.Screens.Deck.View.Model
{
    public class CardContextualMenuModel
    {
        public CardContextualMenuModel(string code, int copies, int copiesRequiredToUpgrade, int coins,
            int coinsRequiredToUpgrade, bool upgradeable)
        {
            Code = code;
            Copies = copies;
            CopiesRequiredToUpgrade = copiesRequiredToUpgrade;
            Coins = coins;
            CoinsRequiredToUpgrade = coinsRequiredToUpgrade;
            Upgradeable = upgradeable;
        }

        public string Code { get; private set; }

        public int Copies { get; private set; }
        public int CopiesRequiredToUpgrade { get; private set; }

        public int Coins { get; private set; }
        public int CoinsRequiredToUpgrade { get; private set; }
        
        public bool Upgradeable { get; private set; }
    }
}
