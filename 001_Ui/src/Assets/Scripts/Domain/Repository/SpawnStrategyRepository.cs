/*
 * Maps unit codes to spawn strategies and falls back to one shared VoidSpawnStrategy instance when
 * a code has no entry, so GetStrategy never throws for an unknown code.
 */
using System.Collections.Generic;
using Assets.Scripts.Game.Fight.Strategy;

namespace Assets.Scripts.Domain.Repository
{
    public class SpawnStrategyRepository : ISpawnStrategyRepository
    {
        private readonly IDictionary<string, ISpawnStrategy> _strategies;
        private readonly VoidSpawnStrategy _voidSpawnStrategy;

        public SpawnStrategyRepository()
        {
            _strategies = new Dictionary<string, ISpawnStrategy>();
            _voidSpawnStrategy = new VoidSpawnStrategy();
        }

        public ISpawnStrategy GetStrategy(string unitCode)
        {
            // Starts from the fallback and swaps in the registered strategy only when HasStrategy
            // finds the code.
            ISpawnStrategy strategy = _voidSpawnStrategy;
            if (HasStrategy(unitCode))
            {
                strategy = _strategies[unitCode];
            }
            return strategy;
        }

        public void SetStrategy(string unitCode, ISpawnStrategy strategy)
        {
            // Overwrites any strategy already registered for the same code.
            _strategies[unitCode] = strategy;
        }

        public bool HasStrategy(string unitName)
        {
            return _strategies.ContainsKey(unitName);
        }
    }
}
