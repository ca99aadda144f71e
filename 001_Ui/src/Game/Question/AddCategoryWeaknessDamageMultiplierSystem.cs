/*
 * When a new current question appears, checks whether the current enemy is weak to its category.
 * If it is, each unit with that category gets an owned attack entity with a 1.3 damage multiplier
 * and one charge, marked as a next-question effect. Each collected question entity is processed on
 * its own, and the category comes from that entity rather than from the context.
 */
using System.Linq;
using System.Collections.Generic;
using Entitas;
using Assets.Scripts.Extensions;
using DeterministicSimulation;

namespace Game.Question
{
    public class AddCategoryWeaknessDamageMultiplierSystem : ReactiveSystem<GameEntity>
    {
        private readonly IGroup<GameEntity> _currentEnemyGroup;
        private readonly IGroup<GameEntity> _unitGroup;
        private readonly GameContext _gameContext;

        public AddCategoryWeaknessDamageMultiplierSystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
            _currentEnemyGroup = _gameContext.GetGroup(GameMatcher.CurrentEnemy);
            _unitGroup = _gameContext.GetGroup(GameMatcher.AllOf(GameMatcher.Unit, GameMatcher.Category));
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.CurrentQuestion.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasCurrentQuestion;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            entities.ForEach(ProcessQuestion);
        }

        private void ProcessQuestion(GameEntity questionEntity)
        {
            var currentQuestionCategory = questionEntity.currentQuestion.Category;

            if (!IsCurrentEnemyWeak(currentQuestionCategory))
            {
                return;
            }

            var entitiesForWeaknessMultiplier = _unitGroup.GetEntities().Where(entity => entity.category.Values.Contains(currentQuestionCategory));

            foreach (var entityForWeaknessMultiplier in entitiesForWeaknessMultiplier)
            {
                var attackEntity = _gameContext.CreateEntityWithOwner(entityForWeaknessMultiplier);

                // BaseDamageOnAnswerSystem applies the same 1.3 factor for weakness.
                attackEntity.AddDamageMultiplier(fint.CreateFromString("1.3"));
                attackEntity.AddCharges(1);
                attackEntity.isOnNextQuestionEffect = true;
            }
        }

        private bool IsCurrentEnemyWeak(string currentCategory)
        {
            // Only the first CurrentEnemy entity is checked, and with none present the count guard
            // returns false. Example: weakness category X with question category X gives true.
            return _currentEnemyGroup.count > 0 && _currentEnemyGroup.GetEntities()[0].hasWeakness && _currentEnemyGroup.GetEntities()[0].weakness.Category == currentCategory;
        }
    }
}
