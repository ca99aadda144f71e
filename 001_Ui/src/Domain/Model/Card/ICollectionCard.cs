/*
 * Read-only view of a collection card: its level and its code.
 */
using Assets.Scripts.Game.Unit;

namespace Domain.Model.Card {
    public interface ICollectionCard {
        int Level { get; }
        string Code { get; }
    }
}
