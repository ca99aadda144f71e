using System.Collections.Generic;
using Assets.Scripts.Constants;
using Assets.Scripts.Extensions;
using Entitas;
using UnityEngine;

namespace Game.Unit
{
    /// <summary>
    /// Shows the knock-out effect over each of the player's units that a wrong answer knocked out,
    /// turned to face the camera. The effect belongs to the unit and goes with it.
    /// </summary>
    public class ShowKnockOutEffectSystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext _gameContext;
        private readonly Camera _camera;

        public ShowKnockOutEffectSystem(Contexts contexts, Camera camera) : base(contexts.game)
        {
            _gameContext = contexts.game;
            _camera = camera;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Unit, GameMatcher.Disabled).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isUnit && entity.isDisabled && !entity.isEnemy && !entity.isDying;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var unit in entities)
            {
                var effect = _gameContext.CreateEntityWithOwner(unit);
                effect.AddResource(ResourcePaths.KnockOutEffect);
                effect.AddParent(unit.id.Id);
                if (_camera != null) effect.AddRotation((int) _camera.transform.eulerAngles.y);
            }
        }
    }
}
