/*
 * Wraps one integer that cannot change after construction.
 */
namespace Garvotor.Catalogue
{
    public class Health : Attribute
    {
        public readonly int Value;

        public Health(int value)
        {
            Value = value;
        }
        
        /// <summary>
        /// The visitor's Health overload computes the returned result.
        /// </summary>
        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
