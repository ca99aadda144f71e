/*
 * Pairs a card code with a level; the single-argument constructor uses level 1, and neither value
 * is checked.
 */
namespace Domain.Model.Card
{
    public class CollectionCard : ICollectionCard
    {
        public CollectionCard(string code) : this(code, 1)
        {
        }

        public CollectionCard(string code, int level)
        {
            Code = code;
            Level = level;
        }
        
        public string Code { get; private set; }

        public int Level { get; private set; }
    }
}
