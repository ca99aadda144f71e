/*
 * Marks every power-up entity as disabled whenever a question is answered. It runs once per batch
 * of answer events, not once per answering entity, and reads the PowerUp group fresh on each run.
 * Other systems react to the Disabled flag to hide the button gloss and set it again from charges.
 */
using System.Collections.Generic;
using Assets.Scripts.Utils;
using Entitas;

namespace Game.PowerUp
{
    public class DisablePowerUpsAfterAnswerQuestionSystem : ReactiveSystem<GameEntity>
    {
        private readonly IGroup<GameEntity> _powerUpGroup;

        public DisablePowerUpsAfterAnswerQuestionSystem(Contexts contexts) : base(contexts.game)
        {
            _powerUpGroup = contexts.game.GetGroup(GameMatcher.PowerUp);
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
            _powerUpGroup.GetEntities().ForEach(DisablePowerUp);
        }

        private void DisablePowerUp(GameEntity powerUpEntity)
        {
            powerUpEntity.isDisabled = true;
        }
    }
}
