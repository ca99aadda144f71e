using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Constants;
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Game.Time;
using DeterministicSimulation;
using Domain.Model;
using Entitas;
using Garvotor.Catalogue;
using UnityEngine;

namespace Assets.Scripts.Game.Factory
{
    /// <summary>
    /// Builds the battle's entities. A unit is built from its catalogue stats through the
    /// ComponentVisitor: the unit's own attributes go on the unit entity, and each weapon and each
    /// effect becomes an entity owned by the unit. Views are named by Resource and added later by
    /// AddViewSystem.
    /// </summary>
    public class EntityFactory : IEntityFactory
    {
        /// <summary>
        /// Positions on the one-dimensional battle line: the player's units stand at the start and
        /// the enemies ahead of them, inside every weapon's range.
        /// </summary>
        private static readonly fint PlayerPosition = fint.zero;
        private static readonly fint EnemyPosition = fint.CreateFromInt(10);

        private readonly GameContext _gameContext;
        private readonly ComponentVisitor _componentVisitor;

        public EntityFactory(Contexts contexts)
        {
            _gameContext = contexts.game;
            _componentVisitor = new ComponentVisitor(_gameContext);
        }

        public GameEntity PlayCard(string cardCode, bool isEnemy, int laneNumber, fint position)
        {
            var deck = _gameContext.GetEntities(GameMatcher.Deck).First(deckEntity => deckEntity.isEnemy == isEnemy);
            var entity = _gameContext.CreateEntity();
            entity.AddSpawnUnit(deck.deck.UnitProviderStrategy.GetUnit(cardCode), isEnemy, laneNumber, position);
            // A play is a command: it lives for one frame, like the other commands.
            entity.isDestroying = true;
            return entity;
        }

        public GameEntity PlayCardAction(string cardCode, bool isEnemy, int laneNumber, fint position, string userId)
        {
            // One local player: the user who plays is implied by the side.
            return PlayCard(cardCode, isEnemy, laneNumber, position);
        }

        public GameEntity CreateUnit(ISimulationUnit simulationUnit, bool isEnemy)
        {
            var stats = simulationUnit.GetUnitLevelStats();
            var unit = Visit(stats.GetAttributes());
            unit.isEnemy = isEnemy;
            unit.AddResource(ResourcePaths.Characters + stats.Code);
            unit.AddPosition(isEnemy ? EnemyPosition : PlayerPosition);
            unit.AddSize(fint.one);
            unit.AddAction(Unit.Action.Idle);
            // Only units with health can be hit.
            unit.isDamageable = unit.hasHealth;
            unit.AddWeapons(stats.GetWeapons().Select(weapon => CreateWeapon(weapon, unit)).ToList());
            stats.GetEffects().ForEach(effect => Visit(effect.GetAttributes()).AddOwner(unit.id.Id));
            // Set last: the systems that react to new units find the unit complete.
            unit.isUnit = true;
            return unit;
        }

        private GameEntity CreateWeapon(Weapon weapon, GameEntity unit)
        {
            var weaponEntity = Visit(weapon.GetAttributes());
            weaponEntity.AddWeapon(weapon.Code);
            weaponEntity.AddOwner(unit.id.Id);
            // A weapon reaches from where its unit stands, on its unit's side.
            weaponEntity.AddPosition(unit.position.Value);
            weaponEntity.isEnemy = unit.isEnemy;
            return weaponEntity;
        }

        private GameEntity Visit(IEnumerable<IAttribute> attributes)
        {
            _componentVisitor.Start();
            foreach (var attribute in attributes)
            {
                attribute.Accept(_componentVisitor);
            }
            return _componentVisitor.GetResult();
        }

        public GameEntity CreateSlot(int position, ISimulationUnit simulationUnit, bool isEnemy, fint coolDownTotal, fint coolDownInitial)
        {
            var entity = _gameContext.CreateEntity();
            entity.isEnemy = isEnemy;
            entity.AddSlot(position, simulationUnit);
            entity.AddSlotCoolDown(position, coolDownTotal, coolDownInitial);
            return entity;
        }

        public GameEntity CreateDelayedAction(fint delay, DelayedAction action)
        {
            var entity = _gameContext.CreateEntity();
            entity.AddDelayedAction(delay, action);
            return entity;
        }

        public GameEntity CreateSplashDamage(int damage, fint position, fint radius, int lane, UnitTargetType targetType, bool isEnemy)
        {
            var entity = _gameContext.CreateEntity();
            entity.AddAreaDamage(damage, position, radius, lane, targetType);
            entity.isEnemy = isEnemy;
            return entity;
        }

        public GameEntity CreateProjectile(string projectile, Vector3 from, Vector3 to, bool isEnemy, fint travelTime)
        {
            var entity = _gameContext.CreateEntity();
            entity.AddProjectile(fint.zero, travelTime, from, to);
            entity.AddResource(ResourcePaths.Projectiles + projectile);
            entity.AddWorldPosition(from);
            entity.isEnemy = isEnemy;
            return entity;
        }

        public GameEntity CreateStopSimulation()
        {
            var entity = _gameContext.CreateEntity();
            entity.isStopSimulation = true;
            return entity;
        }
    }
}
