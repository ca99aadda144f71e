/*
 * Catalogue attribute for the extra-time power-up; its fixed resource name "extra_time" becomes
 * the entity's power-up icon when ComponentVisitor visits it.
 */
using System;

namespace Garvotor.Catalogue
{
    public class ExtraTimePowerUp : Attribute
    {
        public readonly bool Value;

        public ExtraTimePowerUp(bool value)
        {
            Value = value;
        }

        public string GetResourceName()
        {
            return "extra_time";
        }
        
        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
