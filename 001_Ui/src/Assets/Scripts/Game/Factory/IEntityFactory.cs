/*
 * Declares the factory for fight game entities. Each method takes the data for one kind of entity
 * and returns the new GameEntity: a played card or card action, a unit, a slot with its cooldowns,
 * a DelayedAction run after a fint delay, splash damage, a projectile, or a simulation stop.
 */
using System;
using Assets.Scripts.Domain.Model;
using DeterministicSimulation;
using Domain.Model;
using Entitas;
using UnityEngine;

namespace Assets.Scripts.Game.Factory
{
    public interface IEntityFactory
    {
        GameEntity PlayCard(string cardCode, Boolean isEnemy, Int32 laneNumber, fint position);
        GameEntity CreateUnit(ISimulationUnit simulationUnit, Boolean isEnemy);
        GameEntity CreateSlot(Int32 position, ISimulationUnit simulationUnit, Boolean isEnemy, fint coolDownTotal, fint coolDownInitial);
        GameEntity PlayCardAction(String cardCode, Boolean isEnemy, Int32 laneNumber, fint position, String userId);
        GameEntity CreateDelayedAction(fint delay, Time.DelayedAction action);
        GameEntity CreateSplashDamage(Int32 damage, fint position, fint radius, Int32 lane, UnitTargetType targetType, Boolean isEnemy);
        GameEntity CreateProjectile(String projectile, Vector3 from, Vector3 to, Boolean isEnemy, fint travelTime);
        GameEntity CreateStopSimulation();
    }
}
