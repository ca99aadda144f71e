/*
 * Reacts to each AnswerQuestion entity, but only while a current question exists. It deals damage
 * when the result is not Incorrect and no enabled friendly unit covers the question's category.
 * Each current enemy then gets a projectile launched from below-left of its view and an attack.
 * The attack is BaseDamage scaled by the question's damage multiplier, and by 1.3 when the enemy
 * is weak to the category. The same travel time goes to both calls.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Domain.Repository;
using Assets.Scripts.Extensions;
using Assets.Scripts.Game.Factory;
using Assets.Scripts.Game.FriendlyUnit;
using Assets.Scripts.Utils;
using DeterministicSimulation;
using Entitas;
using UnityEngine;

namespace Game.Question
{
    public class BaseDamageOnAnswerSystem : ReactiveSystem<GameEntity>
    {
        private const int BaseDamage = 5;

        private readonly IGroup<GameEntity> _friendlyUnits;
        private readonly IGroup<GameEntity> _enemyUnits;
        private readonly GameContext _gameContext;
        private readonly IEntityFactory _entityFactory;
        private readonly ISpawnStrategyRepository _spawnStrategyRepository;

        public BaseDamageOnAnswerSystem(Contexts contexts, IEntityFactory entityFactory) : base(contexts.game)
        {
            _gameContext = contexts.game;
            _friendlyUnits = _gameContext.GetGroup(GameMatcher.AllOf(GameMatcher.Unit, GameMatcher.Category).NoneOf(GameMatcher.Enemy, GameMatcher.Disabled)); ;
            _enemyUnits = _gameContext.GetGroup(GameMatcher.AllOf(GameMatcher.Unit, GameMatcher.Enemy, GameMatcher.CurrentEnemy));
            _entityFactory = entityFactory;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AnswerQuestion.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasAnswerQuestion;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            entities.ForEach(ProcessAnswer);
        }

        private void ProcessAnswer(GameEntity answerEntity)
        {
            // RemoveCurrentQuestionOnAnswerSystem also reacts to AnswerQuestion and removes the
            // question. This system must therefore execute before it for the same answer, or this
            // guard ends processing.
            if (!_gameContext.hasCurrentQuestion)
            {
                return; // No current question, most probably already answered when entity was added to bucket
            }

            var currentCategory = _gameContext.currentQuestion.Category;
            var wasAnsweredIncorrectly = answerEntity.answerQuestion.Result == QuestionResult.Incorrect;
            var noUnitsForCategory = !HasUnitWithCategory(currentCategory);
            // Both conditions must hold: a correct answer and no unit of the category (the damage
            // GameplayPresenter shows for such a question). Any other outcome deals no base damage.
            if (wasAnsweredIncorrectly || !noUnitsForCategory)
            {
                return;
            }

            // One projectile and one attack per current enemy, repeated for each answer entity in
            // the batch.
            _enemyUnits.GetEntities().ForEach(DealBaseDamage);
        }

        private void DealBaseDamage(GameEntity enemyUnitEntity)
        {
            var initialPosition = GetInitialPosition(enemyUnitEntity);
            var targetPosition = GetTargetPosition(enemyUnitEntity);
            var travelTime = GetProyectileTravelTime();
            _entityFactory.CreateProjectile(GetCode(),
                                            initialPosition, targetPosition,
                                            false, travelTime);
            // GetPlayer(true) returns the first entity of the current-enemy group, since every
            // member of that group has the Enemy flag.
            _gameContext.CreateAttack(GetPlayer(true).id.Id, GetDamage(_gameContext.currentQuestionEntity), travelTime, UnitTargetType.Ground, Model.AttackType.Fire);
        }

        private Vector3 GetInitialPosition(GameEntity targetEntity)
        {
            if (targetEntity.hasView)
            {
                // The offset (-10, -5, 0) puts the launch point left of and below the enemy view.
                // Without a view, both launch and target fall back to the origin.
                return targetEntity.view.GameObject.transform.position + new Vector3(-10, -5, 0);
            }

            return Vector3.zero;
        }

        private Vector3 GetTargetPosition(GameEntity targetEntity)
        {
            if (targetEntity.hasView)
            {
                return targetEntity.view.GameObject.transform.position;
            }

            return Vector3.zero;
        }

        private fint GetProyectileTravelTime()
        {
            return fint.CreateFromFloat_Warning(1);
        }
        
        private string GetCode()
        {
            return "ITMA01";
        }

        private GameEntity GetPlayer(bool isEnemy)
        {
            return FindEntityForTeam(_enemyUnits, isEnemy);
        }

        GameEntity FindEntityForTeam(IGroup<GameEntity> group, bool isEnemy)
        {
            return group.GetEntities().FirstOrDefault(entity => entity.isEnemy == isEnemy);
        }

        private bool HasUnitWithCategory(string category)
        {
            // True when any category string of any non-Enemy, non-Disabled unit contains the
            // question category. Disabled units are skipped, so a category covered only by a
            // disabled unit still lets base damage through.
            return _friendlyUnits.GetEntities().SelectMany(entity => entity.category.Values).Any(categories => categories.Contains(category));
        }

        private int GetDamage(GameEntity questionEntity)
        {
            // Example: BaseDamage 5 with no DamageMultiplier and a weak enemy gives 5 × 1 × 1.3 =
            // 6.5, which Ceil rounds up to 7. A multiplier of 2 without weakness gives 10.
            return (fint.CreateFromInt(BaseDamage) * GetDamageMultiplier(questionEntity) * GetWeaknessMultiplier(questionEntity.currentQuestion.Category)).Ceil().ToInt();
        }

        private fint GetDamageMultiplier(GameEntity questionEntity)
        {
            return questionEntity.hasDamageMultiplier ? questionEntity.damageMultiplier.Value : fint.one;
        }

        private fint GetWeaknessMultiplier(string category)
        {
            return IsWeakToCategory(category) ? fint.CreateFromString("1.3") : fint.one;
        }

        private bool IsWeakToCategory(string category)
        {
            // Indexes the first CurrentEnemy entity directly. This is reached only from
            // DealBaseDamage while iterating current enemies, so one exists.
            var enemy = _gameContext.GetEntities(GameMatcher.CurrentEnemy)[0];
            return enemy.hasWeakness && enemy.weakness.Category == category;
        }
    }
}
