/*
 * Holds the user's A/B testing tags: add, list or empty them, and check membership by tag, app
 * code, test code or segment code.
 */
using System.Collections.Generic;
using Domain.Model;

namespace Domain.Repository
{
    public interface IABTestingTagRepository
    {
        bool ContainsTag(string tag);
        bool ContainsAppCode(string appCode);
        bool ContainsTestCode(string testCode);
        bool ContainsSegmentCode(string segmentCode);
        void AddTag(UserAbTestingTag tag);
        void Empty();
        List<UserAbTestingTag> GetAll();
    }
}
