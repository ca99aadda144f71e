/*
 * Runs when View is added or replaced. It looks through the view's GameObject and its children for
 * each known kind of view script, and puts every script it finds on the entity, replacing any
 * earlier one. A kind that is not found leaves the entity's existing component as it was. Health
 * bars are set up only for units with Health: coloured by side and seeded with the maximum and the
 * current health. Other systems react to these components, for example the knocked-out animation
 * and the category colour.
 */
using System.Collections.Generic;
using Assets.Scripts.Ui.Widgets;
using Entitas;
using Game.Arena;
using Game.Dome;
using Game.Projectile;
using Game.Render;
using Game.Unit;
using UnityEngine;

namespace Game.View.UnityComponents
{
    /// <summary>
    /// Once an entity has its view, the view's own scripts are put on the entity for the systems
    /// that drive them: its unit, projectile, arena and dome views, its animator, its render group
    /// and its health bar.
    /// </summary>
    public sealed class AddUnityComponentsSystems : Feature
    {
        public AddUnityComponentsSystems(Contexts contexts) : base("Add Unity Components Systems")
        {
            Add(new AddViewComponentsSystem(contexts));
        }
    }

    public class AddViewComponentsSystem : ReactiveSystem<GameEntity>
    {
        public AddViewComponentsSystem(Contexts contexts) : base(contexts.game)
        {
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.View.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            // A view whose GameObject is null is skipped, so the lookups below never run on a
            // missing object.
            return entity.hasView && entity.view.GameObject != null;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            foreach (var entity in entities)
            {
                var view = entity.view.GameObject;
                // GetComponentInChildren also checks the GameObject itself and returns only the
                // first match, so at most one script of each kind is used.
                var unitView = view.GetComponentInChildren<IUnitView>();
                if (unitView != null) entity.ReplaceUnitView(unitView);
                var projectileView = view.GetComponentInChildren<IProjectileView>();
                if (projectileView != null) entity.ReplaceProjectileView(projectileView);
                var arenaView = view.GetComponentInChildren<IArenaView>();
                if (arenaView != null) entity.ReplaceArenaView(arenaView);
                var domeView = view.GetComponentInChildren<IDomeView>();
                if (domeView != null) entity.ReplaceDomeView(domeView);
                var animator = view.GetComponentInChildren<Animator>();
                if (animator != null) entity.ReplaceAnimator(animator);
                var renderGroup = view.GetComponentInChildren<IRenderGroup>();
                if (renderGroup != null) entity.ReplaceRenderGroup(renderGroup);
                AddHealthBar(entity, view);
            }
        }

        private static void AddHealthBar(GameEntity entity, GameObject view)
        {
            // Entities that are not units, or that have no Health, get no health bar.
            if (!entity.isUnit || !entity.hasHealth) return;
            var healthBar = view.GetComponentInChildren<IHealthBarView>();
            if (healthBar == null) return;
            // The argument is true for the player's units, so the bar's colour tells the two sides
            // apart.
            healthBar.SetColor(!entity.isEnemy);
            healthBar.SetMaxValue(entity.health.MaxHealth);
            healthBar.SetInitialValue(entity.health.Value);
            entity.ReplaceHealthBar(healthBar, healthBar.GetGameObject().name);
        }
    }
}
