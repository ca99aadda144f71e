/*
 * Wraps a list of simulation units and hands back the same list instance, not a copy.
 */
using System.Collections.Generic;

namespace Domain.Model.Deck
{
    public class SimulationDeck : ISimulationDeck
    {
        private readonly IList<ISimulationUnit> _units;
 
        public SimulationDeck(IList<ISimulationUnit> units)
        {
            _units = units;
        }
        
        public IList<ISimulationUnit> GetUnits()
        {
            return _units;
        }
    }
}
