/*
 * Catalogue attribute naming a unit code, quantity, level and fint offset to spawn. Its Code field
 * hides the inherited Code property, so reads through IAttribute get the lookup code instead.
 */
using System;
using DeterministicSimulation;

namespace Garvotor.Catalogue
{
    public class SpawnUnit : Attribute
    {
        public readonly string Code;
        public readonly int Quantity;
        public readonly int Level;
        public readonly fint Offset;

        public SpawnUnit(string code, int quantity, int level, fint offset)
        {
            Code = code;
            Quantity = quantity;
            Level = level;
            Offset = offset;
        }

        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
