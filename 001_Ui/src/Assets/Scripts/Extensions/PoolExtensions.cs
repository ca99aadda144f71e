/*
 * Factory helpers on the game context that each create one entity and attach the components other
 * systems react to: attack effects, buildings, attack actions, sound requests, power-ups with
 * charges, and one-off command entities. Most methods return the new entity so the caller can add
 * more components. Several mark the entity with isDestroying at creation, so it exists only as a
 * signal for the systems that read it. CreateBuilding also keeps a shared dictionary of buildings
 * keyed by lane and side, and creates that dictionary on first use.
 */
using Assets.Scripts.Constants;
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Game.Unit;
using Assets.Scripts.Game.Wallet;
using DeterministicSimulation;
using Extensions;
using Game.Question;
using JetBrains.Annotations;
using Model;
using PowerUps;
using Sound;

namespace Assets.Scripts.Extensions
{
    [UsedImplicitly]
    public static class PoolExtensions
    {
        /// <summary>
        /// Resource path attached to every building entity that CreateBuilding makes.
        /// </summary>
        private const string BuildingObjectPath = "Characters/Buildings/Building";

        public static GameEntity CreateAttackEffect(this GameContext context, AttackType attackType, GameEntity target)
        {
            // Blood is the default, so an attack type not handled in the switch below still gets
            // an effect. The Slash case only restates this default.
            var resource = "Blood";

            switch (attackType)
            {
                case AttackType.Slash: resource = "Blood"; break;
                case AttackType.Fire: resource = "Explosion"; break;
                case AttackType.Smash: resource = "Dust"; break;
                case AttackType.Spark: resource = "Sparks"; break;
                case AttackType.UnitSpawn: resource = "UnitSpawn"; break;
                case AttackType.UnitDeath: resource = "UnitDeath"; break;
                case AttackType.BombExplosion: resource = "CompanionExplosion"; break;
                case AttackType.Notes: resource = "Notes"; break;
                case AttackType.IceExplosion: resource = "IceExplosion"; break;
            }

            var effectEntity = context.CreateEntity();
            // Age starts at zero and AgingSystem advances it by each delta time. MaxAge of one is
            // the limit stored alongside it.
            effectEntity.AddAge(fint.zero);
            effectEntity.AddMaxAge(fint.one);
            // The path becomes, for example, AttackEffects/Explosion for AttackType.Fire.
            effectEntity.AddResource("AttackEffects/" + resource);

            // If the target has no position, the effect entity is returned without a Position
            // component.
            if (target.hasPosition)
            {
                effectEntity.AddPosition(target.position.Value);
            }

            return effectEntity;
        }

        public static GameEntity CreateBuilding(this GameContext context, fint position, bool enemy, int lane)
        {
            // The dictionary is created lazily on the first building, so callers need not set it
            // up before creating buildings.
            if (!context.hasPlayerBuildings)
            {
                context.SetPlayerBuildings(new System.Collections.Generic.Dictionary<PlayerBuildingKey, GameEntity>());
            }

            var buildingEntity = context.CreateEntity();
            buildingEntity.AddPosition(position);
            buildingEntity.AddSize(fint.CreateFromInt(1));
            buildingEntity.AddResource(BuildingObjectPath);
            buildingEntity.isBuilding = true;
            buildingEntity.isEnemy = enemy;
            buildingEntity.isDamageable = true;

            // Indexer assignment overwrites the entry. A second building for the same lane and
            // side replaces the earlier entry, and the earlier entity is not destroyed here.
            context.playerBuildings.Buildings[new PlayerBuildingKey(lane, enemy)] = buildingEntity;
            return buildingEntity;
        }

        public static GameEntity CreateAttack(this GameContext context, long targetId, int damage, fint attackDelay, UnitTargetType targetType, AttackType attackType)
        {
            var attackEntity = context.CreateEntity();
            // AddAttackAction takes its arguments in a different order from this method's
            // parameters: delay, damage, target type, then target id.
            attackEntity.AddAttackAction(attackDelay, damage, targetType, targetId);
            attackEntity.AddAttackType(attackType);

            return attackEntity;
        }

        public static GameEntity PlaySound(this GameContext context, SoundsId soundId, bool ignoreMatchFinish = false)
        {
            var soundEntity = context.CreateEntity();

            soundEntity.AddSound(soundId);
            soundEntity.shouldIgnoreMatchFinish = ignoreMatchFinish;

            return soundEntity;
        }

        public static GameEntity StopAllSounds(this GameContext context)
        {
            var soundEntity = context.CreateEntity();

            soundEntity.isStopAllSounds = true;

            return soundEntity;
        }

        public static GameEntity CreateEntityWithOwner(this GameContext context, GameEntity owner)
        {
            var entity = context.CreateEntity();
            // The owner is stored by id, not by reference. An owner without an Id component is
            // recorded as 0, through GetId.
            entity.AddOwner(owner.GetId());

            return entity;
        }

        public static GameEntity AnswerQuestion(this GameContext context, QuestionResult questionResult)
        {
            var entity = context.CreateEntity();
            entity.AddAnswerQuestion(questionResult);
            // The answer entity is marked for destruction at once, so it acts as a one-time signal
            // carrying the result.
            entity.isDestroying = true;

            return entity;
        }

        public static GameEntity CreateExtendQuestionTimePowerUp(this GameContext context, int uses)
        {
            var entity = CreateEntityWithCharges(context, uses);
            entity.isExtendQuestionTimePowerUp = true;

            return entity;
        }

        public static GameEntity CreateBombPowerUp(this GameContext context, int uses)
        {
            var entity = CreateEntityWithCharges(context, uses);
            entity.isBombPowerUp = true;

            return entity;
        }

        public static GameEntity CreateSecondChancePowerUp(this GameContext context, int uses)
        {
            var entity = CreateEntityWithCharges(context, uses);
            entity.isSecondChancePowerUp = true;

            return entity;
        }

        public static GameEntity CreateSkipQuestionPowerUp(this GameContext context, int uses)
        {
            var entity = CreateEntityWithCharges(context, uses);
            entity.isSkipQuestionPowerUp = true;

            return entity;
        }

        /// <summary>
        /// Shared by the four power-up factories. Each factory gets an entity whose Charges hold
        /// the number of uses, then sets its own power-up flag.
        /// </summary>
        private static GameEntity CreateEntityWithCharges(this GameContext context, int uses)
        {
            var entity = context.CreateEntity();
            entity.AddCharges(uses);

            return entity;
        }

        public static bool IsInFirstLevel(this GameContext context)
        {
            // Returns false when no level is loaded, so it can be called before any level exists.
            return context.hasLoadedLevel && context.loadedLevel.Number == 1;
        }

        public static void RefreshMissionProgress(this GameContext context)
        {
            GameEntity refreshMissionProgress = CreateTemporalEntity(context);
            refreshMissionProgress.isRefreshMissionProgress = true;
        }

        /// <summary>
        /// The entity is marked isDestroying at creation. Callers tag it with a flag to form a
        /// one-shot command, as RefreshMissionProgress does.
        /// </summary>
        public static GameEntity CreateTemporalEntity(this GameContext context)
        {
            GameEntity createTemporalEntity = context.CreateEntity();
            createTemporalEntity.isDestroying = true;
            return createTemporalEntity;   
        }
    }
}
