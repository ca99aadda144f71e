/*
 * A tag rule that lets through only the event keys named in its list. The params arguments are
 * copied into a new list.
 */
using System.Collections.Generic;
using System.Linq;

namespace Garvotor.Analytics.TagRules
{
    public class AcceptOnly : ITagRule
    {
        public AcceptOnly(params string[] tagsToAccept)
        {
            Tags = tagsToAccept.ToList();
        }
        
        public List<string> Tags { get; set; }
        
        public bool ShouldTag(string eventKey)
        {
            return Tags.Contains(eventKey);
        }
    }
}
