/*
 * Checks that BaseDamageOnAnswerSystem turns a right answer into one AttackAction entity aimed at
 * the current enemy, with damage raised when the category is the boss's marked one. It also checks
 * that no attack comes from a wrong answer or from a category some unit holds. Each check sets the
 * current question's category, records an answer, runs the system once, and reads the AttackAction
 * group.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Extensions;
using Assets.Scripts.Game.Factory;
using Game.Question;
using Xunit;

namespace Game.Tests.Battle
{
    public class BaseDamageOnAnswerSystemTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from its own Contexts.
        /// </summary>
        private readonly Contexts _contexts = new Contexts();
        private readonly BaseDamageOnAnswerSystem _system;
        private readonly GameEntity _boss;

        public BaseDamageOnAnswerSystemTests()
        {
            _system = new BaseDamageOnAnswerSystem(_contexts, new EntityFactory(_contexts));
            var game = _contexts.game;
            // The boss is the current enemy with id 7, which the attack must carry as TargetId.
            // "GEO" is its marked category, which raises the damage.
            _boss = game.CreateEntity();
            _boss.isUnit = true;
            _boss.isEnemy = true;
            _boss.isCurrentEnemy = true;
            _boss.AddId(7);
            _boss.AddWeakness("GEO");
            // A unit that holds "SPO", so a right SPO answer must not fire the base shot.
            var knight = game.CreateEntity();
            knight.isUnit = true;
            knight.AddCategory(new List<string> { "SPO" });
        }

        /// <summary>
        /// Sets the category, records the result, runs one Execute, and returns every AttackAction
        /// entity in the context. The entities build up across calls, so the second call in the
        /// third test also sees anything the first call made.
        /// </summary>
        private List<GameEntity> AttacksAfterAnswering(string category, QuestionResult result)
        {
            _contexts.game.ReplaceCurrentQuestion(category);
            _contexts.game.AnswerQuestion(result);
            _system.Execute();
            return _contexts.game.GetGroup(GameMatcher.AttackAction).GetEntities().ToList();
        }

        [Fact]
        public void ARightAnswerInACategoryNoUnitHoldsFiresTheBaseShotAtTheCurrentEnemy()
        {
            // 5 is the base damage for a category that is neither held by a unit nor the boss's
            // marked one.
            var attack = Assert.Single(AttacksAfterAnswering("ART", QuestionResult.Correct)).attackAction;
            Assert.Equal(7L, attack.TargetId);
            Assert.Equal(5, attack.Damage);
        }

        [Fact]
        public void TheBaseShotTakesTheEnemysWeaknessIntoAccount()
        {
            // Matches the trace in FintTests: 5 × 1 × 1.3 = 6.5, rounded up by Ceil to 7.
            Assert.Equal(7, Assert.Single(AttacksAfterAnswering("GEO", QuestionResult.Correct)).attackAction.Damage);
        }

        [Fact]
        public void NoBaseShotForAWrongAnswerOrACategoryAUnitHolds()
        {
            Assert.Empty(AttacksAfterAnswering("ART", QuestionResult.Incorrect));
            Assert.Empty(AttacksAfterAnswering("SPO", QuestionResult.Correct));
        }
    }
}
