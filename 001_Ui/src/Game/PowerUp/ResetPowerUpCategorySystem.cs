/*
 * Returns every power-up button to the default colors when a question is answered, so the category
 * tint from SetPowerUpCategorySystem lasts only while a question is open. It runs once per batch
 * of answer events and touches every entity in the PowerUpButtonView group.
 */
using System.Collections.Generic;
using Entitas;

namespace Game.PowerUp
{
    public class ResetPowerUpCategorySystem : ReactiveSystem<GameEntity>
    {
        private readonly IGroup<GameEntity> _powerUpButtons;

        public ResetPowerUpCategorySystem(Contexts contexts) : base(contexts.game)
        {
            _powerUpButtons = contexts.game.GetGroup(GameMatcher.PowerUpButtonView);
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
            foreach (var powerUpButton in _powerUpButtons.GetEntities())
            {
                powerUpButton.powerUpButtonView.View.ResetCategory();
            }
        }
    }
}
