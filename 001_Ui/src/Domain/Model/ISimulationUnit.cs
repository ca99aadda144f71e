/*
 * Unit data the simulation reads: code, level, cost, level stats, spawn count and offset,
 * placement, radius, duration, speed multiplier, projectile travel time, damage and target type;
 * fractional values use fint.
 */
using Assets.Scripts.Domain.Model;
using Catalogue;
using DeterministicSimulation;
using UnityEngine;
using Game.Unit;

namespace Domain.Model {
    public interface ISimulationUnit {
        string GetCode();
        int Level { get; }
        int GetCost();
        UnitLevelStatDefinition GetUnitLevelStats();
        int GetSpawnedUnits();
        fint GetSpawnOffset();
        PlacementType GetPlacementType();
        fint GetAffectedRadius();
        fint GetDuration();
        fint GetSpeedMultiplier();
        fint GetProyectileTravelTime();
        int GetDamage();
        UnitTargetType GetTargetType();
    }
}
