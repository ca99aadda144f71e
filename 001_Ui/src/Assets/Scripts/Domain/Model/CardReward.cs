/*
 * Pairs a card definition with a reward quantity; neither is validated, and Code reads the code
 * straight from the stored definition.
 */
using Domain.Model.Card;

namespace Assets.Scripts.Domain.Model
{
    public class CardReward
    {
        public CardReward(CardDefinition cardDefinition, int quantity)
        {
            CardDefinition = cardDefinition;
            Quantity = quantity;
        }

        public CardDefinition CardDefinition { get; private set; }

        public int Quantity { get; private set; }

        public string Code
        {
            get { return CardDefinition.Code; }
        }
    }
}
