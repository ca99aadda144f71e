/*
 * Spawns projectiles when an attacker becomes ready to attack. An attacker passes only if it has
 * at least one target, a unit view, and a weapon entity with a positive attack delay, and that
 * delay becomes the projectile's travel time. The entity factory creates one projectile for each
 * target that has a view, flying from the attacker's projectile origin to where the target stands
 * at firing time.
 */
using System.Collections.Generic;
using Assets.Scripts.Game.Factory;
using Entitas;

namespace Game.Projectile
{
    public class ProjectileFiringSystem : ReactiveSystem<GameEntity>
    {
        private readonly IEntityFactory _entityFactory;

        public ProjectileFiringSystem(Contexts contexts, IEntityFactory entityFactory) : base(contexts.game)
        {
            _entityFactory = entityFactory;
        }

        protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
        {
            return context.CreateCollector(GameMatcher.AttackReady.Added());
        }

        protected override bool Filter(GameEntity entity)
        {
            // Each check guards a dereference in FireProjectile: the targets are iterated, the
            // unit view supplies the name and origin, and the weapon's code and delay are read.
            return entity.hasAttackReady && HasValidVictim(entity) && CanFireProjectile(entity);
        }

        private bool HasValidVictim(GameEntity attacker)
        {
            List<GameEntity> victims = attacker.attackReady.Targets;
            return victims != null && victims.Count > 0;
        }

        private bool CanFireProjectile(GameEntity attacker)
        {
            return attacker.hasUnitView && AttackedWithValidWeapon(attacker);
        }

        private bool AttackedWithValidWeapon(GameEntity attacker)
        {
            GameEntity weapon = attacker.attackReady.Weapon;
            // A zero delay would give a zero travel time, and ProjectileInterpolationSystem
            // divides by the travel time.
            return weapon != null && weapon.hasWeapon && weapon.hasAttackDelay &&
                   weapon.attackDelay.Value > DeterministicSimulation.fint.zero;
        }

        protected override void Execute(List<GameEntity> entities)
        {
            entities.ForEach(FireProjectile);
        }

        private void FireProjectile(GameEntity attacker)
        {
            Fight.AttackReadyComponent attackReady = attacker.attackReady;
            Unit.IUnitView attackerUnitView = attacker.unitView.View;
            GameEntity weapon = attackReady.Weapon;
            DeterministicSimulation.fint travelTime = weapon.attackDelay.Value;

            // A weapon that the unit view has no projectile for fires nothing here.
            if (!attackerUnitView.HasProjectile(weapon.weapon.Code)) return;
            var projectileName = attackerUnitView.GetProjectileName(weapon.weapon.Code);

            foreach (GameEntity target in attackReady.Targets)
            {
                if (target.hasView)
                {
                    FireProjectile(target, attacker, attackerUnitView, projectileName, travelTime);
                }
            }
        }

        private void FireProjectile(GameEntity target,
            GameEntity attacker,
            Unit.IUnitView attackerUnitView,
            string projectileName,
            DeterministicSimulation.fint travelTime)
        {
            UnityEngine.Vector3 from = attackerUnitView.GetProjectileOrigin();
            // The target position is captured once, so the projectile does not follow a target
            // that moves afterwards.
            UnityEngine.Vector3 to = target.view.GameObject.transform.position;
            _entityFactory.CreateProjectile(projectileName, from, to, attacker.isEnemy, travelTime);
        }
    }
}
