/*
 * Lets through only the event keys in the given list. The list is held by reference, so the
 * caller's later edits change the rule.
 */
using System.Collections.Generic;

namespace Garvotor.Analytics.TagRules
{
    public class AcceptRule : ITagRule
    {
        public AcceptRule(List<string> tagsToAccept)
        {
            Tags = tagsToAccept;
        }

        public List<string> Tags { get; set; }

        public bool ShouldTag(string eventKey)
        {
            return Tags.Contains(eventKey);
        }
    }
}
