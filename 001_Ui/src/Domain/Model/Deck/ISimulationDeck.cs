/*
 * Deck as seen by the simulation: a list of simulation units.
 */
using System.Collections.Generic;

namespace Domain.Model.Deck
{
    public interface ISimulationDeck
    {
        IList<ISimulationUnit> GetUnits();
    }
}
