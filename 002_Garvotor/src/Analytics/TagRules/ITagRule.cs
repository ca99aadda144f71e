using System.Collections.Generic;

namespace Garvotor.Analytics.TagRules
{
    /// <summary>
    /// Decides whether an event key is reported.
    /// </summary>
    public interface ITagRule
    {
        List<string> Tags { get; set; }

        bool ShouldTag(string eventKey);
    }
}
