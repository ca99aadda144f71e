/*
 * Tests the tag-rule types: a DefaultRuleSet that holds rules per tracker, the accept and reject
 * rules, and a TagRules built by hand. Rules are added with AddRule or Add, looked up with
 * RulesFor, and queried with ShouldTag on event keys. Together the tests show that a key must pass
 * every rule, that lookup goes by tracker Id rather than by instance, and that adding the same
 * rule twice does not change the outcome.
 */
using System.Collections.Generic;
using Garvotor.Analytics.Taggers.Design;
using Garvotor.Analytics.TagRules;
using Xunit;

namespace Game.Tests.Analytics
{
    public class TagRulesTests
    {
        /// <summary>
        /// Minimal ITagEvent that carries only an Id, so two instances with the same id stand for
        /// the same tracker.
        /// </summary>
        private class Tracker : ITagEvent
        {
            public Tracker(string id) { Id = id; }
            public string Id { get; }
        }

        [Fact]
        public void ARuleSetAcceptsOnlyWhatEveryRuleOfItsTrackerAccepts()
        {
            var ruleSet = new DefaultRuleSet();
            var amplitude = new Tracker("amplitude");
            // The tracker gets two rules. "NavDailyTapped" passes both. "Debug" passes the custom
            // rule but fails RejectOnly. "SpinWheel" fails the custom rule. So one refusing rule
            // is enough to refuse a key.
            ruleSet.AddRule(new RejectOnly("Debug"), amplitude);
            ruleSet.AddRule(new CustomRule(key => key.StartsWith("Nav") || key == "Debug"), amplitude);

            var rules = ruleSet.RulesFor(amplitude);
            Assert.True(rules.ShouldTag("NavDailyTapped"));
            Assert.False(rules.ShouldTag("Debug"));
            Assert.False(rules.ShouldTag("SpinWheel"));
            // A tracker with no rules, even one registered under another id, reports everything.
            Assert.True(ruleSet.RulesFor(new Tracker("firebase")).ShouldTag("Debug"));
            // Trackers that share an id share the rules.
            Assert.False(ruleSet.RulesFor(new Tracker("amplitude")).ShouldTag("Debug"));
        }

        [Fact]
        public void AcceptRulesFollowTheirListsAndAnEmptyAcceptListRejectsAll()
        {
            // AcceptRule reads the list it was given each time it is asked. Adding "StartLevel"
            // after construction flips its answer from false to true, so the list stays shared
            // with the caller.
            var accepted = new List<string> { "NewGame" };
            var acceptRule = new AcceptRule(accepted);
            Assert.False(acceptRule.ShouldTag("StartLevel"));
            accepted.Add("StartLevel");
            Assert.True(acceptRule.ShouldTag("StartLevel"));

            // An AcceptOnly with no keys refuses everything, while a RejectOnly with no keys
            // accepts everything.
            Assert.False(new AcceptOnly().ShouldTag("NewGame"));
            Assert.True(new AcceptOnly("NewGame", "StartLevel").ShouldTag("NewGame"));
            Assert.True(new RejectOnly().ShouldTag("NewGame"));
        }

        [Fact]
        public void ARuleAddedTwiceCountsOnce()
        {
            // Starts from TagRules.None(). "NewGame" passes both AcceptOnly("NewGame") and
            // RejectOnly("StartLevel") even with the first rule added twice. "StartLevel" is
            // refused by both.
            var rules = TagRules.None();
            var rule = new AcceptOnly("NewGame");
            rules.Add(rule);
            rules.Add(rule);
            rules.Add(new RejectOnly("StartLevel"));
            Assert.True(rules.ShouldTag("NewGame"));
            Assert.False(rules.ShouldTag("StartLevel"));
        }
    }
}
