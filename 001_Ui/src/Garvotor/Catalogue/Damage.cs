/*
 * Holds one integer for visitors.
 */
namespace Garvotor.Catalogue
{
    public class Damage : Attribute
    {
        public readonly int Value;

        /// <summary>
        /// No range check, so zero or negative values are stored unchanged.
        /// </summary>
        public Damage(int value)
        {
            Value = value;
        }
        
        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
