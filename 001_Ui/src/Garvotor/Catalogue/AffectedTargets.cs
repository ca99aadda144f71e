/*
 * Stores a single integer fixed at construction and lets a visitor compute a result from it.
 */
namespace Garvotor.Catalogue
{
    public class AffectedTargets : Attribute
    {
        public readonly int Value;

        public AffectedTargets(int value)
        {
            Value = value;
        }    
        
        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
