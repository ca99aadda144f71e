/*
 * Mirrors an enemy unit's view along x once its entity holds Unit, Enemy and View at the same
 * time. The collector gathers entities as they come to match all three. Execute then sets each
 * one's x scale to a negative value.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Assets.Scripts.Game.Enemy
{
    /// <summary>
    /// Mirrors the views of the enemy's units, so they face the player's side.
    /// </summary>
    public class FlipEnemySystem : ReactiveSystem<GameEntity>
    {
        public FlipEnemySystem(Contexts contexts) : base(contexts.game)
        {
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            // Added fires when the entity first matches all three, whichever component arrives
            // last, so the order they are added in does not matter.
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Unit, GameMatcher.Enemy, GameMatcher.View).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            // Checked again because the entity may have lost a component between collection and
            // execution.
            return entity.isUnit && entity.isEnemy && entity.hasView;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var enemy in entities)
            {
                var transform = enemy.view.GameObject.transform;
                var scale = transform.localScale;
                // Negating the absolute value, not the value itself, makes a second pass change
                // nothing: x = 2 becomes -2, and x = -2 stays -2.
                transform.localScale = new Vector3(-Mathf.Abs(scale.x), scale.y, scale.z);
            }
        }
    }
}
