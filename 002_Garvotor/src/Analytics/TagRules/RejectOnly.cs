/*
 * A tag rule that lets through every event key except those named in its list. An empty list
 * rejects nothing.
 */
using System.Collections.Generic;
using System.Linq;

namespace Garvotor.Analytics.TagRules
{
    public class RejectOnly : ITagRule
    {
        public RejectOnly(params string[] tagsToIgnore)
        {
            Tags = tagsToIgnore.ToList();
        }

        public List<string> Tags { get; set; }

        public bool ShouldTag(string eventKey)
        {
            return !Tags.Contains(eventKey);
        }
    }
}
