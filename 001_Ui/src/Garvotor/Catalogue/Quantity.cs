/*
 * Keeps one integer, fixed at construction, for visitors to read through their Quantity overload.
 */
namespace Garvotor.Catalogue
{
    public class Quantity : Attribute
    {
        public readonly int Value;

        /// <summary>
        /// Any int is accepted.
        /// </summary>
        public Quantity(int value)
        {
            Value = value;
        }
        
        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
