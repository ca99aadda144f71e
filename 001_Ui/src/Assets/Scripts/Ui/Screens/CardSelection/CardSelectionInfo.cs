/*
 * Holds data for one card in card selection: the card's code, whether it is in the deck, and
 * whether it must replace a card.
 */
namespace Assets.Scripts.Ui.Screens.CardSelection
{
    public class CardSelectionInfo
    {
        public string CardCode;
        public bool IsInDeck;
        public bool MustReplaceCard;

        public CardSelectionInfo(string cardCode, bool isInDeck, bool mustReplaceCard)
        {
            CardCode = cardCode;
            IsInDeck = isInDeck;
            MustReplaceCard = mustReplaceCard;
        }
    }
}
