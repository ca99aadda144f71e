/*
 * Catalogue attribute for the bomb power-up; GetResourceName supplies the fixed name "bomb", which
 * ComponentVisitor adds as the entity's power-up icon.
 */
using System;

namespace Garvotor.Catalogue
{
    public class BombPowerUp : Attribute
    {
        public readonly bool Value;

        public BombPowerUp(bool value)
        {
            Value = value;
        }

        public string GetResourceName()
        {
            return "bomb";
        }
        
        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
