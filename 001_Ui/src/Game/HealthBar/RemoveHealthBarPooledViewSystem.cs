using System.Collections.Generic;
using Assets.Scripts.Ui.Widgets;
using Entitas;

namespace Game.HealthBar
{
    /// <summary>
    /// A health bar taken off its entity (at the match's end, or with the entity) is hidden, so no
    /// bar is left showing for something gone. The bar is only known as the removed component, so
    /// the removals are gathered as they happen and handled on the next run.
    /// </summary>
    public class RemoveHealthBarPooledViewSystem : IExecuteSystem, ITearDownSystem
    {
        private readonly IGroup<GameEntity> _healthBars;
        private readonly List<IHealthBarView> _removedViews = new List<IHealthBarView>();

        public RemoveHealthBarPooledViewSystem(Contexts contexts)
        {
            _healthBars = contexts.game.GetGroup(GameMatcher.HealthBar);
            _healthBars.OnEntityRemoved += OnHealthBarRemoved;
        }

        private void OnHealthBarRemoved(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
        {
            _removedViews.Add(((HealthBarComponent) component).HealthBarView);
        }

        public void Execute()
        {
            foreach (var view in _removedViews)
            {
                // A replaced bar reads as removed and added again: one still in use stays.
                if (IsInUse(view) || view.GetGameObject() == null) continue;
                view.HideBars();
                view.GetGameObject().SetActive(false);
            }
            _removedViews.Clear();
        }

        private bool IsInUse(IHealthBarView view)
        {
            foreach (var entity in _healthBars.GetEntities())
            {
                if (entity.healthBar.HealthBarView == view) return true;
            }
            return false;
        }

        public void TearDown()
        {
            _healthBars.OnEntityRemoved -= OnHealthBarRemoved;
            _removedViews.Clear();
        }
    }
}
