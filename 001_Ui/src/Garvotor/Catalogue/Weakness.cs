/*
 * Catalogue attribute naming one category string, kept in Category rather than the inherited Code,
 * which ComponentVisitor forwards to the entity.
 */
namespace Garvotor.Catalogue
{
    public class Weakness: Attribute
    {
        public readonly string Category;

        public Weakness(string category)
        {
            Category = category;
        }

        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
