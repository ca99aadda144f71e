/*
 * Holds one card code for UnlockCardPopUp, which reads it in SetData to show the card's name and
 * token.
 */
namespace Ui.Screens.Main
{
    public class UnlockCardData
    {
        private readonly string _cardCode;

        public UnlockCardData(string cardCode)
        {
            this._cardCode = cardCode;
        }
        
        public string GetCardCode()
        {
            return _cardCode;
        }
    }}
