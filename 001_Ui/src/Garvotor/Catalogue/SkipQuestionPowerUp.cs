/*
 * Catalogue attribute for the skip-question power-up; ComponentVisitor sets the entity's
 * isSkipQuestionPowerUp flag and adds "skip_question", from GetResourceName, as its icon.
 */
using System;

namespace Garvotor.Catalogue
{
    public class SkipQuestionPowerUp : Attribute
    {
        public readonly bool Value;

        public SkipQuestionPowerUp(bool value)
        {
            Value = value;
        }

        public string GetResourceName()
        {
            return "skip_question";
        }
        
        public override TVisitResult Accept<TVisitResult>(IAttributeVisitor<TVisitResult> visitor)
        {
            return visitor.Visit(this);
        }
    }
}
