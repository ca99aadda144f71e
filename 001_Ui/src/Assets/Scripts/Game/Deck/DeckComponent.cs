/*
 * Game component holding the strategy that provides an entity's units.
 */
using Domain.Model;
using Entitas;

namespace Assets.Scripts.Game.Deck
{
    [Game]
    public sealed class DeckComponent : IComponent
    {
        public IUnitProviderStrategy UnitProviderStrategy;
    }
}
