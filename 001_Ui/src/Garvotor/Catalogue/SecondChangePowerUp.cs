/*
 * Catalogue attribute built from SECOND_CHANCE_POWER_UP responses; ComponentVisitor marks the
 * entity as a second-chance power-up and uses "second_chance" as its icon.
 */
using System;

namespace Garvotor.Catalogue
{
    public class SecondChangePowerUp : Attribute
    {
        public readonly bool Value;

        public SecondChangePowerUp(bool value)
        {
            Value = value;
        }

        public string GetResourceName()
        {
            return "second_chance";
        }
        
        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
