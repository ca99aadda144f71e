/*
 * Carries one integer, set once in the constructor.
 */
namespace Garvotor.Catalogue
{
    public class Charges : Attribute
    {
        public readonly int Value;

        public Charges(int value)
        {
            Value = value;
        }    
        
        /// <summary>
        /// The static type of this picks the visitor's Charges overload.
        /// </summary>
        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
