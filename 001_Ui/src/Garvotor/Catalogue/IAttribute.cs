/*
 * Catalogue attribute with an optional code, a chain of next-level attributes, and visitor
 * dispatch through Accept.
 */
namespace Garvotor.Catalogue
{
    public interface IAttribute
    {
        string Code { get; set; }

        bool HasCode();
        IAttribute GetNextLevel();
        void SetNextLevel(IAttribute nextLevel);
        bool HasNextLevel();
        TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor);
    }
}
