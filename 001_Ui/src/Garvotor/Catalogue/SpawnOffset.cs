/*
 * Catalogue attribute holding one fint offset, parsed from a SPAWN_OFFSET response; it is separate
 * from the offset carried inside SpawnUnit.
 */
using System;
using DeterministicSimulation;

namespace Garvotor.Catalogue
{
    public class SpawnOffset : Attribute
    {
        public readonly fint Value;

        public SpawnOffset(fint value)
        {
            Value = value;
        }

        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
