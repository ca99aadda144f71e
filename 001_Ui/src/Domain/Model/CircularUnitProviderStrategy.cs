/*
 * Supplies simulation units from a fixed deck and from a first-in, first-out reserve: Add queues a
 * unit at the end and Get takes the oldest one.
 */
using System.Collections.Generic;
using System.Linq;
using Garvotor.Logger;

namespace Domain.Model
{
    public class CircularUnitProviderStrategy : IUnitProviderStrategy
    {
        private readonly IList<ISimulationUnit> _reserve = new List<ISimulationUnit>();
        private readonly IList<ISimulationUnit> _deck;

        public CircularUnitProviderStrategy(IList<ISimulationUnit> deckUnits)
        {
            _deck = deckUnits;
        }

        public void Add(ISimulationUnit simulationUnitToPutInReserve)
        {
            DLog.Info("Unit in reserve: " + simulationUnitToPutInReserve.GetCode());
            _reserve.Add(simulationUnitToPutInReserve);
        }

        public ISimulationUnit Get()
        {
            // An empty reserve makes this index throw ArgumentOutOfRangeException.
            var simulationUnit = _reserve[0];
            _reserve.Remove(simulationUnit);
            DLog.Info("Unit to remove from reserve: " + simulationUnit.GetCode());
            return simulationUnit;
        }

        public ISimulationUnit GetUnit(string code)
        {
            DLog.Info("GetUnit with code: " + code);
            // Single throws InvalidOperationException when no deck unit has the code, or when more
            // than one does.
            return _deck.Single(unit => unit.GetCode().Equals(code));
        }

        public IList<ISimulationUnit> GetDeckUnits()
        {
            // Returns the list given to the constructor, not a copy.
            return _deck;
        }
    }
}
