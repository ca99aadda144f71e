/*
 * Keeps one TagRules collection per tagger Id, created on the first AddRule for that Id.
 */
using System.Collections.Generic;
using Garvotor.Analytics.Taggers.Design;

namespace Garvotor.Analytics.TagRules
{
    public class DefaultRuleSet : IRuleSet
    {
        private readonly Dictionary<string, TagRules> rules = new Dictionary<string, TagRules>();

        public TagRules RulesFor(ITagEvent tagger)
        {
            string tag = tagger.Id;
            // An unknown Id yields a fresh empty TagRules that accepts every key and is not
            // stored, so adding to it has no lasting effect.
            return rules.ContainsKey(tag) ? rules[tag] : TagRules.None();
        }

        public void AddRule(ITagRule rule, ITagEvent tagger)
        {
            string id = tagger.Id;
            if (!rules.ContainsKey(id))
                rules[id] = TagRules.None();
            rules[id].Add(rule);
        }
    }
}
