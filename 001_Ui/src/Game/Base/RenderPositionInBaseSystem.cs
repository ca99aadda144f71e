/*
 * Seats a unit's view on its base once the unit has both a UnitSlot and a View. It looks up the
 * base entity by slot number and enemy flag, makes the base visible, resets its ready indicator,
 * records the unit's id as the base owner, and reparents the unit's transform to the base with
 * zero local position and rotation.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Game.Base
{
    public class RenderPositionInBaseSystem : ReactiveSystem<GameEntity>
    {
        readonly GameContext _gameContext;

        public RenderPositionInBaseSystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(Matcher<GameEntity>.AllOf(GameMatcher.UnitSlot, GameMatcher.View), GroupEvent.Added);
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasView && entity.hasUnitSlot;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            entities.ForEach(PositionInBase);
        }

        private void PositionInBase(GameEntity gameEntity)
        {
            BaseIndex baseIndex = BaseIndex.Get(gameEntity.unitSlot.Value, gameEntity.isEnemy);
            // Lookup goes through the UnitBase primary index. If no base matches, or the base has
            // no view yet, the unit is left where it is, and the Added collector does not fire
            // again for the same components.
            GameEntity unitBase = _gameContext.GetEntityWithUnitBase(baseIndex);

            if (unitBase != null && unitBase.hasView)
            {
                Transform unitTransform = gameEntity.view.GameObject.transform;
                unitBase.view.GameObject.SetActive(true);
                unitBase.unitBaseView.View.SetReady(false);
                unitBase.ReplaceOwner(gameEntity.id.Id);
                unitTransform.parent = unitBase.view.GameObject.transform;
                unitTransform.localPosition = Vector3.zero;
                unitTransform.localEulerAngles = Vector3.zero;
            }
        }
    }
}
