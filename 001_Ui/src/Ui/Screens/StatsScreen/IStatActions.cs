/*
 * Lets a caller load a card's info by its code, noting whether the card is in the deck.
 */
namespace Ui.Screens.StatsScreen
{
    public interface IStatActions
    {
        void InitializeInfoWithCardModel(string cardCode, bool isInDeck);
    }
}
