/*
 * Holds a unit's health bar view and a Name string.
 */
using Assets.Scripts.Ui.Widgets;
using Entitas;

namespace Game.HealthBar
{
    [Game]
    public sealed class HealthBarComponent : IComponent
    {
        public IHealthBarView HealthBarView;
        public string Name;
    }
}
