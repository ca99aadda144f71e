/*
 * Tints a unit's render group once the unit has Unit, Category and RenderGroup together. The
 * colour is the background colour that a PowerUpButtonColors asset, loaded from Resources, gives
 * for the unit's first category.
 */
using System.Collections.Generic;
using Entitas;
using Game.PowerUp;
using UnityEngine;

namespace Game.View
{
    /// <summary>
    /// Colours a unit by its first category, with the category colours the power-up buttons use.
    /// </summary>
    public class RenderUnitCategoryColorSystem : ReactiveSystem<GameEntity>
    {
        private const string ColorsPath = "Configuration/PowerUpButtonColors";

        public RenderUnitCategoryColorSystem(Contexts contexts) : base(contexts.game)
        {
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AllOf(GameMatcher.Unit, GameMatcher.Category, GameMatcher.RenderGroup).Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            // Units with an empty category list are skipped, since the colour comes from the first
            // entry.
            return entity.isUnit && entity.hasCategory && entity.hasRenderGroup && entity.category.Values.Count > 0;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            var colors = Resources.Load<PowerUpButtonColors>(ColorsPath);
            // If the asset is missing, no unit is coloured and every render group keeps its
            // current look.
            if (colors == null) return;
            entities.ForEach(unit => unit.renderGroup.Group.SetColor(colors.GetBackgroundColor(unit.category.Values[0])));
        }
    }
}
