/*
 * Immutable data for one card reward, holding a card code, its rarity, the number of copies and an
 * is-new flag, all set once in the constructor.
 */
using Assets.Scripts.Domain.Model;

namespace Ui.Models
{
    public class CardRewardModel
    {  
        public readonly string Code;
        public readonly RarityType Rarity;
        public readonly int Copies;
        public readonly bool IsNew;

        public CardRewardModel(string code, RarityType rarity, int copies, bool isNew)
        {
            Code = code;
            Rarity = rarity;
            Copies = copies;
            IsNew = isNew;
        }
    }
}
