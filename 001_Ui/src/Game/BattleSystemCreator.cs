/*
 * Builds the single Entitas Feature that runs a battle. The constructor pulls every dependency
 * once from the application component. Create then instantiates the systems with the shared
 * contexts and those services, adding them in a fixed sequence: time and cooldown bookkeeping,
 * initialization, question and answer logic, combat and power-up logic, rendering, and view
 * destruction last. A Feature initializes and executes its children in the order they were added,
 * so this sequence is also the per-frame order. Moving a system changes which state the systems
 * after it see.
 */
using DeterministicSimulation;
using Entitas;
using Game.Animation;
using Game.Arena;
using Game.Attack;
using Game.Base;
using Game.Boost;
using Game.Time;
using Game.Cooldown;
using Game.Destroy;
using Game.Effect;
using Game.Effect.Charges;
using Game.Effect.Trigger;
using Game.Effect.View;
using Game.Fight;
using Game.Health;
using Game.HealthBar;
using Game.Id;
using Game.Level;
using Game.MatchTermination;
using Game.Mission;
using Game.Parenting;
using Game.PowerUp;
using Game.PowerUp.SecondChance;
using Game.PowerUp.SkipQuestion;
using Game.Projectile;
using Game.Question;
using Game.Range;
using Game.Rotation;
using Game.Position;
using Game.Setup;
using Game.SocialEvent;
using Game.Sound;
using Game.Team;
using Game.Tick;
using Game.Tutorial;
using Game.Unit;
using Game.Velocity;
using Game.View;
using Game.View.UnityComponents;
using Game.Weapon;
using Assets.Scripts.Domain.Repository;
using Assets.Scripts.Game.Age;
using Assets.Scripts.Game.Enemy;
using Assets.Scripts.Game.Factory;
using Assets.Scripts.Game.Movement;
using Assets.Scripts.Game.Slot;
using Assets.Scripts.Game.View;
using Assets.Scripts.Data.Log.Amplitude;
using Data.Unit.Level;
using Boost;
using Domain.Repository;
using Domain.UseCase;
using Mission.Domain.Service;
using Sound;
using Ui.Screens.Deck.Presenter;
using UnityEngine;

namespace Game
{
    public class BattleSystemCreator
    {
        fint _secondsPerGem;

        /// <summary>
        /// One Contexts instance is shared by every system created below, so all of them read and
        /// write the same game and input entities.
        /// </summary>
        private readonly Contexts _contexts;
        private readonly IPoolRepository<GameObject> _poolRepository;
        private readonly IPlayerRepository _playerRepository;
        private readonly IEntityFactory _entityFactory;
        /// <summary>
        /// Two separate ISoundManager instances, one for effects and one for music, both handed to
        /// SoundSystems.
        /// </summary>
        private readonly ISoundManager _soundFxManager;
        private readonly ISoundManager _musicManager;
        private readonly ILevelDefinitionRepository _levelDefinitionRepository;
        private readonly ISelectedLevelRepository _selectedLevelRepository;
        private readonly IEventLogger _eventLogger;
        private readonly IGameplayLogger _gameplayLogger;
        private bool _settingsInitialized;
        private readonly IGetSimulationUnitUseCase _getSimulationUnitUseCase;
        private readonly IUnitLevelStatsRepository _unitLevelStatsRepository;
        private readonly ModifyCoinsUseCase _modifyCoinsUseCase;
        private readonly GetCurrentWorldUseCase _getCurrentWorldUseCase;
        private readonly IDeckUseCases _deckUseCases;
        private readonly MissionEventsTracker _missionEventsTracker;
        private readonly global::Mission.Domain.UseCases.MissionUseCases _missionUseCases;
        private readonly GetActiveBoostDomainService _getActiveBoostDomainService;
        private global::SocialEvent.Service.ISocialEventProgressRepository _socialEventProgressRepository;
        private global::SocialEvent.UseCases.SocialEventUseCases _socialEventUseCases;

        public BattleSystemCreator()
        {
            // Every dependency is resolved here once. Create reuses these same instances, so
            // calling it twice yields two system trees that share contexts and repositories.
            Injection.Components.IApplicationComponent applicationComponent = ApplicationContext.Get().GetApplicationComponent();
            _contexts = applicationComponent.GetContexts();
            _poolRepository = applicationComponent.GetPoolRepository();
            _entityFactory = applicationComponent.GetEntityFactory();
            _playerRepository = applicationComponent.GetPlayerRepository();
            _soundFxManager = applicationComponent.GetSoundFxManager();
            _musicManager = applicationComponent.GetMusicManager();
            _getSimulationUnitUseCase = applicationComponent.GetSimulationUnitUseCase();
            _unitLevelStatsRepository = applicationComponent.GetUnitLevelStatsRepository();
            _levelDefinitionRepository = applicationComponent.GetLevelDefinitionRepository();
            _selectedLevelRepository = applicationComponent.GetSelectedLevelRepository();
            _modifyCoinsUseCase = applicationComponent.GetModifyCoinsUseCase();
            _eventLogger = applicationComponent.GetAmplitudeEventLogger();
            _getCurrentWorldUseCase = applicationComponent.GetGetCurrentWorldUseCase();
            _deckUseCases = applicationComponent.GetDeckUseCases();
            _missionEventsTracker = applicationComponent.GetMissionEventsTracker();
            _missionUseCases = applicationComponent.GetMissionUseCases();
            _getActiveBoostDomainService = applicationComponent.GetActiveBoostDomainService();
            _gameplayLogger = applicationComponent.GetGameplayLogger();
            _socialEventUseCases = applicationComponent.GetSocialEventUseCases();
            _socialEventProgressRepository = applicationComponent.GetSocialEventProgressRepository();
        }

        public Feature Create()
        {
            Feature feature = new Feature();
            feature.Add(new StepSystem(_contexts));
            feature.Add(new ApplyPausedTimeSystem(_contexts));
            feature.Add(new AgingSystem(_contexts));
            feature.Add(new MaxAgeSystem(_contexts));
            feature.Add(new DelayedActionSystem(_contexts));
            feature.Add(new ProcessPowerUpUsedSystem(_contexts));
            feature.Add(new ProcessAcceptExtraQuestionsSystem(_contexts, _modifyCoinsUseCase));
            feature.Add(new ProcessRejectExtraQuestions(_contexts));
            feature.Add(new RestartPeriodicCooldownSystem(_contexts));
            // Cooldowns are reduced from the frame's DeltaTime input here, before any system
            // further down the list runs. A cooldown that expires this frame is already gone for
            // everything below.
            feature.Add(new CooldownSystem(_contexts));
            feature.Add(new FrozenTimeSystem(_contexts));

            // Initialize
            feature.Add(new EntityIdGeneratorSystem(_contexts));
            // Unit-creating systems are added after the id generator. Later systems depend on Id:
            // RenderPositionInBaseSystem reads id.Id to set the base owner, and
            // TriggerEnemyAnimationOnDamagedSystem filters on it.
            feature.Add(new LoadLevelSystem(_contexts, _levelDefinitionRepository, _selectedLevelRepository));
            feature.Add(new CreateQuestionsSystem(_contexts));
            feature.Add(new CreatePlayerUnitSystem(_contexts, _entityFactory, _getSimulationUnitUseCase,
                _deckUseCases));
            feature.Add(new CreateBossesSystem(_contexts, _entityFactory, _unitLevelStatsRepository));
            feature.Add(new CreateExtraQuestionsSystem(_contexts));
            feature.Add(new CreateCurrentMissionSystem(_contexts, _missionUseCases));
            // LoadBoostsSystem creates its auto power-up entities during initialization, after the
            // level, question and unit creation systems above it in this list.
            feature.Add(new LoadBoostsSystem(_contexts, _getActiveBoostDomainService));
            feature.Add(new ArenaCreationSystem(_contexts, _getCurrentWorldUseCase));
            // Process logic
            feature.Add(new QuestionTimeUpSystem(_contexts));
            feature.Add(new BaseDamageOnAnswerSystem(_contexts, _entityFactory));
            feature.Add(new ReduceRemainingQuestionsSystem(_contexts));
            feature.Add(new SynchronizeWeaponCategorySystem(_contexts));
            // AssignSlotSystem sits well before RenderPositionInBaseSystem, which waits for
            // UnitSlot and View together on the same entity before seating a unit on its base.
            feature.Add(new AssignSlotSystem(_contexts));
            feature.Add(new EnsureUniqueCurrentEnemySystem(_contexts));
            feature.Add(new SetCurrentEnemySystem(_contexts));
            feature.Add(new UpdateCurrentEnemyHealthBarSystem(_contexts));
            feature.Add(new TrackMissionProgressSystems(_contexts, _missionEventsTracker, _missionUseCases));
            feature.Add(new TrackSocialEventProgressSystem(_contexts, _socialEventProgressRepository, _socialEventUseCases));
            
            // Ready System
            feature.Add(new ResetDamageSystem(_contexts));
            feature.Add(new ApplyDamageMultiplierSystem(_contexts));
            feature.Add(new ResetAttackVelocitySystem(_contexts));
            feature.Add(new ApplyAttackVelocityMultiplierSystem(_contexts));
            feature.Add(new VelocityComputationSystems(_contexts));
            feature.Add(new SlotCoolDownSystem(_contexts));
            feature.Add(new MovementSystem(_contexts));
            feature.Add(new AttackSystems(_contexts, _entityFactory));
            feature.Add(new EffectTriggeringSystems(_contexts));
            feature.Add(new ReduceChargesSystem(_contexts));
            feature.Add(new ExtendQuestionTimePowerUpSystem(_contexts, _gameplayLogger, _selectedLevelRepository));
            feature.Add(new BombPowerUpSystem(_contexts, _gameplayLogger, _selectedLevelRepository));
            feature.Add(new SecondChancePowerUpSystem(_contexts, _gameplayLogger, _selectedLevelRepository));
            feature.Add(new SkipQuestionPowerUpSystem(_contexts, _gameplayLogger, _selectedLevelRepository));
            // SetReadyUnitSystem precedes TriggerEnemyAnimationOnWrongAnswerSystem, which reads
            // the Ready group to choose "Special3" over "Special1".
            // ResetReadyUnitOnQuestionAnswerSystem comes after both. Moving either one changes
            // which Ready units the animation choice sees in an answer frame.
            feature.Add(new SetReadyUnitSystem(_contexts));
            feature.Add(new AddCategoryDifficultyDamageMultiplierSystem(_contexts));
            feature.Add(new AddCategoryWeaknessDamageMultiplierSystem(_contexts));
            feature.Add(new FreezeEffectSystem(_contexts));
            feature.Add(new SpawnUnitEffectSystem(_contexts, _entityFactory, _getSimulationUnitUseCase));
            feature.Add(new DamagingAuraEffectSystem(_contexts, _entityFactory));
            feature.Add(new DamageApplyingSystems(_contexts));
            feature.Add(new MatchTerminationSystems(_contexts, _playerRepository, _eventLogger,
                _selectedLevelRepository));
            feature.Add(new DeathSystem(_contexts));
            feature.Add(new RemoveWeaponsOnDeathSystem(_contexts));
            feature.Add(new UnitDeathSystem(_contexts));
            // RenderReadyBaseSystem, further down, treats disabled owners as not ready. Any
            // Disabled flag set in this block therefore shows on the bases in the same frame.
            feature.Add(new DisableUnitsOnWrongAnswerSystem(_contexts));
            feature.Add(new RemoveCurrentQuestionOnAnswerSystem(_contexts));
            feature.Add(new EnablePowerUpsOnQuestionSystem(_contexts));
            // Both enemy-animation systems spawn short-lived trigger entities that are already
            // flagged triggered and destroying. AnimationSystems and TriggerResettingSystem come
            // later, in the render block.
            feature.Add(new TriggerEnemyAnimationOnWrongAnswerSystem(_contexts));
            // A reactive system collects entities the moment a component is added. A Damaged flag
            // added by any system above this point is handled in the same frame, while one added
            // by a later system waits until the next Execute.
            feature.Add(new TriggerEnemyAnimationOnDamagedSystem(_contexts));
            feature.Add(new ResetSecondChanceSystem(_contexts));
            feature.Add(new DisablePowerUpsAfterAnswerQuestionSystem(_contexts));
            feature.Add(new ResetReadyUnitOnQuestionAnswerSystem(_contexts));
            feature.Add(new HighlightFirstPowerUpSystem(_contexts));
            feature.Add(new OwnedEntitiesDestroyingSystem(_contexts));

            // Render
            feature.Add(new SetPowerUpIconSystem(_contexts));
            feature.Add(new SetPowerUpChargesSystem(_contexts));
            feature.Add(new ShowPowerUpsByCategorySystem(_contexts));
            feature.Add(new AddDamageFeedbackEffectSystem(_contexts));
            feature.Add(new ResetAnimationSpeedSystem(_contexts));
            feature.Add(new ApplyAnimationSpeedMultiplierSystem(_contexts));
            // AddViewSystem comes before RenderPositionInBaseSystem, whose collector fires only
            // once an entity has both UnitSlot and View.
            feature.Add(new AddViewSystem(_contexts, _poolRepository));
            feature.Add(new UnitEffectsSystems(_contexts));
            feature.Add(new AddWeaknessEffectSystem(_contexts));
            feature.Add(new RefreshMissionCounterViewSystem(_contexts));
            feature.Add(new AddUnityComponentsSystems(_contexts));
            feature.Add(new ParentingSystem(_contexts));
            feature.Add(new LoadHeroModelsSystems(_contexts));
            feature.Add(new ProjectileSystems(_contexts, _entityFactory));
            feature.Add(new FlipEnemySystem(_contexts));
            feature.Add(new AnimationSystems(_contexts));
            feature.Add(new ChangeTeamMaterialsSystem(_contexts));
            feature.Add(new ShowSelfVisualEffectOnTriggerSystem(_contexts));
            feature.Add(new ComputeRotationSystem(_contexts));
            feature.Add(new RenderRotationSystem(_contexts));
            // RenderPositionInBaseSystem sets a base to not ready when it seats a unit, and
            // RenderReadyBaseSystem right after it recomputes readiness. Because SetReady kills
            // the running sequence, when both fire in one frame the recomputed state is the one
            // the base shows.
            feature.Add(new RenderPositionInBaseSystem(_contexts));
            feature.Add(new RenderWorldPositionSystem(_contexts));
            feature.Add(new RenderUnitCategoryColorSystem(_contexts));
            feature.Add(new RenderReadyBaseSystem(_contexts));
            feature.Add(new ScrollBackgroundToCurrentEnemySystem(_contexts));
            feature.Add(new DamageFeedbackSystems(_contexts));
            feature.Add(new ShowCurrentEnemyCounterSystem(_contexts));
            // Camera.main is read once, when Create runs, and passed to ShowKnockOutEffectSystem.
            feature.Add(new ShowKnockOutEffectSystem(_contexts, Camera.main));
            feature.Add(new RenderKnockedOutUnitAnimationSystem(_contexts));
            feature.Add(new HighlightAvailablePowerUpsSystem(_contexts));
            feature.Add(new SetPowerUpCategorySystem(_contexts));
            feature.Add(new ResetPowerUpCategorySystem(_contexts));
            feature.Add(new UpdateHealthBarValueSystem(_contexts));
            feature.Add(new RefreshQuestionCounterSystem(_contexts));
            feature.Add(new HideQuestionCounterSystem(_contexts));
            feature.Add(new SoundSystems(_contexts, _soundFxManager, _musicManager));
            feature.Add(new RemoveHealthBarPooledViewSystem(_contexts));
            feature.Add(new RemoveAllHealthBarsOnMatchFinishSystem(_contexts));
            feature.Add(new RemovePooledViewSystem(_contexts, _poolRepository));
            feature.Add(new TriggerResettingSystem(_contexts));
            feature.Add(new RemoveEntitiesInRangeSystem(_contexts));
            feature.Add(new RemoveRenderEffectAnimationSystem(_contexts));
            // Destroying runs after every animation and trigger system added above. The animation
            // trigger entities created in the logic block carry isDestroying from the moment they
            // are made.
            feature.Add(new DestroyingSystems(_contexts));

            // Last systems
            feature.Add(new ViewDestroyingSystem(_contexts, _poolRepository));
            
            // The returned Feature needs Initialize before its first Execute, because creation
            // systems such as LoadBoostsSystem are initialize systems.
            return feature;
        }
    }
}
