/*
 * Reacting to a new current enemy that has a unit slot, finds the enemy bases for that slot and
 * for slot zero by BaseIndex, and shifts every scrollable background that has a view along x by
 * the gap between them.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Game.Arena
{
    /// <summary>
    /// Scrolls the background so that the base of the current enemy comes to the place of the
    /// first enemy base.
    /// </summary>
    public class ScrollBackgroundToCurrentEnemySystem : ReactiveSystem<GameEntity>
    {
        private readonly GameContext _gameContext;
        private readonly IGroup<GameEntity> _backgrounds;

        public ScrollBackgroundToCurrentEnemySystem(Contexts contexts) : base(contexts.game)
        {
            _gameContext = contexts.game;
            _backgrounds = contexts.game.GetGroup(GameMatcher.AllOf(GameMatcher.ScrollableBackground, GameMatcher.View));
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.CurrentEnemy, GameMatcher.UnitSlot).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.isCurrentEnemy && entity.hasUnitSlot;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            // Only the first collected entity decides the scroll; any others collected in the same
            // batch are ignored.
            var enemyBase = _gameContext.GetEntityWithUnitBase(Base.BaseIndex.Get(entities[0].unitSlot.Value, true));
            var firstBase = _gameContext.GetEntityWithUnitBase(Base.BaseIndex.Get(0, true));
            if (enemyBase == null || firstBase == null || !enemyBase.hasView || !firstBase.hasView) return;
            // Example: first enemy base at x 2 and current enemy base at x 10 give an offset of
            // minus 8, so backgrounds move 8 to the left.
            var offset = firstBase.view.GameObject.transform.position - enemyBase.view.GameObject.transform.position;
            foreach (var background in _backgrounds.GetEntities())
            {
                // Only x changes; a background's y and z stay where they are.
                background.view.GameObject.transform.position += new Vector3(offset.x, 0f, 0f);
            }
        }
    }
}
