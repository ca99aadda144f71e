/*
 * An in-memory list of user A/B testing tags, with existence checks on each field. AddTag logs a
 * warning for a repeated tag but still appends it, so duplicates are kept. The Contains checks
 * stay true until Empty clears everything. GetAll returns the live list, not a copy.
 */
using System.Collections.Generic;
using System.Linq;
using Domain.Model;
using Domain.Repository;
using Garvotor.Logger;

namespace Data {
	public class ABTestingTagRepository : IABTestingTagRepository {

		private readonly List<UserAbTestingTag> tags;

		public ABTestingTagRepository() {
			tags = new List<UserAbTestingTag>();
		}

		public bool ContainsTag(string tag) {
			// Comparisons use string ==, which is ordinal and case-sensitive.
			return tags.Any(x => x.Tag == tag);
		}

		public bool ContainsAppCode(string appCode) {
			return tags.Any(x => x.AppCode == appCode);
		}

		public bool ContainsTestCode(string testCode) {
			return tags.Any(x => x.TestCode == testCode);
		}

		public bool ContainsSegmentCode(string segmentCode) {
			return tags.Any(x => x.SegmentCode == segmentCode);
		}

		public void AddTag(UserAbTestingTag uABTag) {
			if (ContainsTag(uABTag.Tag)) {
				DLog.WarningFormat("UserTag already exists {0}", uABTag.Tag);
			}
			tags.Add(uABTag);
		}

		public void Empty() {
			tags.Clear();
		}

		public List<UserAbTestingTag> GetAll() {
			return tags;
		}
	}
}
