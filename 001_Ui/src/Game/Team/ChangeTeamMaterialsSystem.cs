/*
 * When an entity has both team materials and a render group, picks the enemy or player material by
 * its Enemy flag and applies it to the render group.
 */
using System.Collections.Generic;
using Entitas;

namespace Game.Team
{
    /// <summary>
    /// Dresses an entity's render group in its side's team material.
    /// </summary>
    public class ChangeTeamMaterialsSystem : ReactiveSystem<GameEntity>
    {
        public ChangeTeamMaterialsSystem(Contexts contexts) : base(contexts.game)
        {
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.TeamMaterials, GameMatcher.RenderGroup).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            return entity.hasTeamMaterials && entity.hasRenderGroup;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var entity in entities)
            {
                var material = entity.teamMaterials.Materials.Get(entity.isEnemy);
                // A null material for that side leaves the group's current material untouched.
                if (material != null) entity.renderGroup.Group.SetMaterial(material);
            }
        }
    }
}
