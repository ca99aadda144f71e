/*
 * Maps unit codes to their spawn strategies; HasStrategy tells whether a code has one.
 */
using Assets.Scripts.Game.Fight.Strategy;

namespace Assets.Scripts.Domain.Repository
{
    public interface ISpawnStrategyRepository
    {
        ISpawnStrategy GetStrategy(string unitCode);
        void SetStrategy(string unitCode, ISpawnStrategy strategy);
        bool HasStrategy(string unitCode);
    }
}
