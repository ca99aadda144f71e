/*
 * A tag rule that hands each decision to a caller-supplied delegate, so any predicate on the event
 * key can decide whether an event is tagged.
 */
using System.Collections.Generic;

namespace Garvotor.Analytics.TagRules
{
    public class CustomRule : ITagRule
    {
        public delegate bool ShouldTagEvent(string eventKey);

        private readonly ShouldTagEvent _shouldTagEvent;

        public CustomRule(ShouldTagEvent shouldTag)
        {
            _shouldTagEvent = shouldTag;
        }

        public List<string> Tags { get; set; }

        public bool ShouldTag(string eventKey)
        {
            return _shouldTagEvent(eventKey);
        }
    }
}
