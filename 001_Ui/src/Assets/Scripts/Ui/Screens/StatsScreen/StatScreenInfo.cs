/*
 * Carries a card code with two flags: whether the card is in the deck and whether the stats screen
 * was opened from a popup.
 */
namespace Assets.Scripts.Ui.Screens.StatsScreen
{
    public class StatScreenInfo
    {
        public string CardCode;
        public bool IsInDeck;
        public bool IsFromPopup;

        public StatScreenInfo(string cardCode, bool isInDeck, bool isFromPopup)
        {
            IsFromPopup = isFromPopup;
            CardCode = cardCode;
            IsInDeck = isInDeck;
        }
    }
}
