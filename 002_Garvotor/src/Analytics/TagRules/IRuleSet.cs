using Garvotor.Analytics.Taggers.Design;

namespace Garvotor.Analytics.TagRules
{
    /// <summary>
    /// The tag rules of each tracker.
    /// </summary>
    public interface IRuleSet
    {
        TagRules RulesFor(ITagEvent tagger);

        void AddRule(ITagRule rule, ITagEvent tagger);
    }
}
