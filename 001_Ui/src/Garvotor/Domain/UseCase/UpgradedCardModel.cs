/*
 * Immutable result of a card upgrade: the card's code and the level it reached.
 */
namespace Garvotor.Domain.UseCase
{
    public class UpgradedCardModel
    {
        public readonly string Code;

        public readonly int Level;

        public UpgradedCardModel(string code, int level)
        {
            Code = code;
            Level = level;
        }
    }
}
