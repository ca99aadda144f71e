/*
 * When a new current question with a damage multiplier appears, each unit whose categories include
 * that question's category gets an owned attack entity. That entity carries the question's
 * multiplier and one charge, and is flagged as a next-question effect. Filter drops questions
 * without DamageMultiplier, so Entitas never calls Execute for them. Execute reads the unique
 * question from the context and runs once per collected batch.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Assets.Scripts.Extensions;

namespace Game.Question
{
    public class AddCategoryDifficultyDamageMultiplierSystem : ReactiveSystem<GameEntity>
    {
        readonly GameContext _gameContext;
        readonly IGroup<GameEntity> _unitBaseGroup;

        public AddCategoryDifficultyDamageMultiplierSystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
            _unitBaseGroup = _gameContext.GetGroup(GameMatcher.AllOf(GameMatcher.Unit, GameMatcher.Category));
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.CurrentQuestion.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasCurrentQuestion && entity.hasDamageMultiplier;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            var currentQuestionCategory = _gameContext.currentQuestion.Category;
            var currentQuestionDamageMultiplier = _gameContext.currentQuestionEntity.damageMultiplier.Value;

            // List.Contains compares each unit's category strings for exact equality.
            var filteredUnitEntities = _unitBaseGroup.GetEntities().Where(entity => entity.category.Values.Contains(currentQuestionCategory)).ToList();

            filteredUnitEntities.ForEach(filteredEntity =>
            {
                var attackEntity = _gameContext.CreateEntityWithOwner(filteredEntity);

                attackEntity.AddDamageMultiplier(currentQuestionDamageMultiplier);
                attackEntity.AddCharges(1); 
                attackEntity.isOnNextQuestionEffect = true;
            });
        }
    }
}
