/*
 * Combines tag rules so that an event is tagged only if every rule accepts its key.
 */
using System.Collections.Generic;
using System.Linq;

namespace Garvotor.Analytics.TagRules
{
    public class TagRules
    {
        private readonly List<ITagRule> _rules = new List<ITagRule>();

        private TagRules(List<ITagRule> rules)
        {
            _rules = rules;
        }

        public static TagRules With(List<ITagRule> rules)
        {
            return new TagRules(rules);
        }
        
        public static TagRules None()
        {
            return new TagRules(new List<ITagRule>());
        }

        public void Add(ITagRule rule)
        {
            // The same rule instance is never added twice.
            if (_rules.Contains(rule)) return;
            _rules.Add(rule);
        }

        public bool ShouldTag(string eventKey)
        {
            // All returns true for an empty list, so a set with no rules tags everything.
            // AcceptOnly("a", "b") combined with RejectOnly("b") tags only "a".
            return _rules.All(rule => rule.ShouldTag(eventKey));
        }
    }
}
