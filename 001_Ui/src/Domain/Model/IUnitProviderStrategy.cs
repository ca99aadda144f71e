/*
 * Supplies simulation units: Add takes a unit for the reserve, Get returns one with no arguments,
 * GetUnit finds one by code, and GetDeckUnits lists the deck.
 */
using System.Collections.Generic;
using Assets.Scripts.Domain.Model;
using JetBrains.Annotations;

namespace Domain.Model
{
    public interface IUnitProviderStrategy
    {
        void Add(ISimulationUnit simulationUnitToPutInReserve);
        ISimulationUnit Get();
        ISimulationUnit GetUnit(string code);
        IList<ISimulationUnit> GetDeckUnits();
    }
}
