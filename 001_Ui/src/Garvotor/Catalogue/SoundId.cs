/*
 * Catalogue attribute holding a SoundsId enum value, which ComponentVisitor adds to the entity as
 * a sound trigger.
 */
using Sound;

namespace Garvotor.Catalogue
{
    public class SoundId : Attribute
    {
        public readonly SoundsId Value;

        public SoundId(SoundsId value)
        {
            Value = value;
        }

        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
