/// <summary>
/// Gives each component of the Game context a fixed integer index, and supplies the name and type
/// tables that the context needs to build its component storage. The constants, componentNames and
/// componentTypes are three parallel views of one list: position i in either array describes the
/// component whose constant equals i. TotalComponents equals the length of both arrays. GameContext
/// passes all three to its base constructor, and entity accessors address components through these
/// constants. Adding, removing or reordering an entry therefore means changing the constants, both
/// arrays and TotalComponents together.
/// </summary>
public static class GameComponentsLookup {

    /// <summary>
    /// Indices start at 0 and rise by one with no gaps, so each constant is also a position in both
    /// arrays below. Action, at 0, pairs with componentNames[0] "Action" and componentTypes[0]
    /// ActionComponent.
    /// </summary>
    public const int Action = 0;
    /// <summary>
    /// Entries follow the alphabetical order of the names, ignoring case. Inserting a new entry,
    /// for example between Action and Age, pushes every later constant up by one. Its name and type
    /// must then go in at the same position in both arrays.
    /// </summary>
    public const int AffectedTargets = 1;
    public const int Age = 2;
    public const int AnimationSpeed = 3;
    public const int AnimationSpeedMultiplier = 4;
    public const int AnimationTrigger = 5;
    public const int Animator = 6;
    public const int AnimatorFlag = 7;
    public const int Answer = 8;
    public const int AnswerQuestion = 9;
    /// <summary>
    /// Every constant here is fixed at compile time, so code that reads or writes the component in
    /// this slot uses it directly. Any renumbering changes which component that code touches.
    /// </summary>
    public const int AreaDamage = 10;
    public const int Arena = 11;
    public const int ArenaView = 12;
    public const int AttackAction = 13;
    public const int AttackCoolDown = 14;
    public const int AttackDelay = 15;
    public const int AttackReady = 16;
    public const int AttackTiming = 17;
    public const int AttackType = 18;
    public const int AttackVelocity = 19;
    public const int AttackVelocityMultiplier = 20;
    public const int AttackWindUp = 21;
    public const int BaseDamage = 22;
    public const int BaseIndex = 23;
    public const int BaseVelocity = 24;
    public const int BombPowerUp = 25;
    public const int Boost = 26;
    public const int BuffAllUnitsVelocity = 27;
    public const int Building = 28;
    public const int Category = 29;
    public const int Charges = 30;
    public const int ChosenWeapon = 31;
    public const int Cooldown = 32;
    public const int Correct = 33;
    public const int CurrentEnemy = 34;
    public const int CurrentQuestion = 35;
    public const int Damage = 36;
    /// <summary>
    /// Damageable sorts before DamageAction because the ordering ignores case: lowercase
    /// "damageable" against "damageaction" differs first at 'b' versus 'c'. A case-sensitive
    /// ordinal sort would swap them, so a new entry must be placed by the same rule to keep the
    /// three lists aligned.
    /// </summary>
    public const int Damageable = 37;
    public const int DamageAction = 38;
    public const int DamageAllUnits = 39;
    public const int Damaged = 40;
    public const int DamageFeedback = 41;
    public const int DamageMultiplier = 42;
    public const int Deck = 43;
    public const int DelayedAction = 44;
    /// <summary>
    /// This is the Game context's own slot for Game.Destroy.DestroyingComponent. InputEntity adds
    /// the same type under InputComponentsLookup.Destroying, because each context numbers its
    /// components independently. An index means nothing outside its own lookup.
    /// </summary>
    public const int Destroying = 45;
    public const int Disabled = 46;
    public const int Dome = 47;
    public const int DomeView = 48;
    public const int Dying = 49;
    public const int Enemy = 50;
    public const int EnemyCounter = 51;
    public const int EnemyHealthBar = 52;
    public const int EntitiesInRange = 53;
    public const int ExtendQuestionTimePowerUp = 54;
    public const int ExtraQuestions = 55;
    public const int Flying = 56;
    public const int FreezeEffect = 57;
    public const int FrozenTime = 58;
    /// <summary>
    /// Worked check of alignment: Health is 59. The sixtieth entry of componentNames is "Health",
    /// and the sixtieth of componentTypes is Assets.Scripts.Game.Health.HealthComponent. A lookup
    /// by this constant therefore lands on the matching name and type.
    /// </summary>
    public const int Health = 59;
    public const int HealthBar = 60;
    public const int Hero = 61;
    public const int HeroAnimationParameters = 62;
    public const int Id = 63;
    public const int IgnoreMatchFinish = 64;
    public const int LoadedLevel = 65;
    public const int MatchEnded = 66;
    public const int MaxAge = 67;
    public const int MissionProgress = 68;
    public const int MissionProgressCounterView = 69;
    public const int OnAttackEffect = 70;
    public const int OnDeathEffect = 71;
    public const int OnNextQuestionEffect = 72;
    public const int OnQuestionAnsweredEffect = 73;
    public const int OnQuestionReadyEffect = 74;
    public const int Owner = 75;
    public const int Parent = 76;
    /// <summary>
    /// Paused is one of the components GameContext keeps on a single entity, reached through
    /// GameMatcher.Paused. The constant here only fixes its slot, not how many entities may hold
    /// it.
    /// </summary>
    public const int Paused = 77;
    public const int Period = 78;
    public const int PlayerBuildings = 79;
    public const int Position = 80;
    public const int PowerUp = 81;
    public const int PowerUpButtonView = 82;
    public const int PowerUpIcon = 83;
    public const int Projectile = 84;
    public const int ProjectileView = 85;
    public const int QuestionCounterView = 86;
    public const int QuestionProgress = 87;
    public const int Radius = 88;
    public const int Range = 89;
    public const int Ready = 90;
    public const int RefreshMissionProgress = 91;
    public const int RemainingTime = 92;
    public const int RenderGroup = 93;
    public const int Resource = 94;
    public const int Rotation = 95;
    public const int ScrollableBackground = 96;
    public const int SecondChanceActive = 97;
    public const int SecondChancePowerUp = 98;
    public const int SelfVisualEffectOnTrigger = 99;
    public const int SimulationAction = 100;
    public const int Size = 101;
    public const int SkipQuestionPowerUp = 102;
    /// <summary>
    /// Its type, SkipQuestionPowerUpSystemComponent, is written without a namespace, while
    /// SkipQuestionPowerUp just above uses Game.PowerUp.SkipQuestion. Names and types are paired by
    /// position only, so namespaces never affect the index.
    /// </summary>
    public const int SkipQuestionPowerUpSystem = 103;
    public const int Slot = 104;
    public const int SlotCoolDown = 105;
    public const int Sound = 106;
    public const int SoundTrigger = 107;
    public const int SpawnUnit = 108;
    public const int SpawnUnitEffect = 109;
    public const int StopAllSounds = 110;
    public const int StopSimulation = 111;
    public const int TargetPriority = 112;
    public const int Targets = 113;
    public const int TargetType = 114;
    public const int TeamMaterials = 115;
    public const int Triggered = 116;
    /// <summary>
    /// The type at this position, Assets.Scripts.Ui.Base.UITransaction, has no Component suffix.
    /// Name and type are linked only by both sitting at index 117, so a name need not match its
    /// type's spelling.
    /// </summary>
    public const int UITransaction = 117;
    public const int Unit = 118;
    public const int UnitBase = 119;
    public const int UnitBaseView = 120;
    public const int UnitSlot = 121;
    public const int UnitView = 122;
    public const int Velocity = 123;
    public const int VelocityMultiplier = 124;
    public const int View = 125;
    public const int Weakness = 126;
    public const int Weapon = 127;
    public const int Weapons = 128;
    /// <summary>
    /// WorldPosition is the highest index, 129. A new component sorting after it would take 130,
    /// and TotalComponents would rise to 131.
    /// </summary>
    public const int WorldPosition = 129;

    /// <summary>
    /// Equals the number of constants, since 0 through 129 gives 130, and the length of both
    /// arrays. GameContext passes it as the component count, so it sizes each entity's component
    /// slots, and any index at or above it is out of range.
    /// </summary>
    public const int TotalComponents = 130;

    /// <summary>
    /// Position-aligned with the constants. GameContext hands this array to Entitas.ContextInfo, so
    /// these strings are what the context reports for each index; for example,
    /// componentNames[GameComponentsLookup.Velocity] is "Velocity".
    /// </summary>
    public static readonly string[] componentNames = {
        "Action",
        "AffectedTargets",
        "Age",
        "AnimationSpeed",
        "AnimationSpeedMultiplier",
        "AnimationTrigger",
        "Animator",
        "AnimatorFlag",
        "Answer",
        "AnswerQuestion",
        "AreaDamage",
        "Arena",
        "ArenaView",
        "AttackAction",
        "AttackCoolDown",
        "AttackDelay",
        "AttackReady",
        "AttackTiming",
        "AttackType",
        "AttackVelocity",
        "AttackVelocityMultiplier",
        "AttackWindUp",
        "BaseDamage",
        "BaseIndex",
        "BaseVelocity",
        "BombPowerUp",
        "Boost",
        "BuffAllUnitsVelocity",
        "Building",
        "Category",
        "Charges",
        "ChosenWeapon",
        "Cooldown",
        "Correct",
        "CurrentEnemy",
        "CurrentQuestion",
        "Damage",
        "Damageable",
        "DamageAction",
        "DamageAllUnits",
        "Damaged",
        "DamageFeedback",
        "DamageMultiplier",
        "Deck",
        "DelayedAction",
        "Destroying",
        "Disabled",
        "Dome",
        "DomeView",
        "Dying",
        "Enemy",
        "EnemyCounter",
        "EnemyHealthBar",
        "EntitiesInRange",
        "ExtendQuestionTimePowerUp",
        "ExtraQuestions",
        "Flying",
        "FreezeEffect",
        "FrozenTime",
        "Health",
        "HealthBar",
        "Hero",
        "HeroAnimationParameters",
        "Id",
        "IgnoreMatchFinish",
        "LoadedLevel",
        "MatchEnded",
        "MaxAge",
        "MissionProgress",
        "MissionProgressCounterView",
        "OnAttackEffect",
        "OnDeathEffect",
        "OnNextQuestionEffect",
        "OnQuestionAnsweredEffect",
        "OnQuestionReadyEffect",
        "Owner",
        "Parent",
        "Paused",
        "Period",
        "PlayerBuildings",
        "Position",
        "PowerUp",
        "PowerUpButtonView",
        "PowerUpIcon",
        "Projectile",
        "ProjectileView",
        "QuestionCounterView",
        "QuestionProgress",
        "Radius",
        "Range",
        "Ready",
        "RefreshMissionProgress",
        "RemainingTime",
        "RenderGroup",
        "Resource",
        "Rotation",
        "ScrollableBackground",
        "SecondChanceActive",
        "SecondChancePowerUp",
        "SelfVisualEffectOnTrigger",
        "SimulationAction",
        "Size",
        "SkipQuestionPowerUp",
        "SkipQuestionPowerUpSystem",
        "Slot",
        "SlotCoolDown",
        "Sound",
        "SoundTrigger",
        "SpawnUnit",
        "SpawnUnitEffect",
        "StopAllSounds",
        "StopSimulation",
        "TargetPriority",
        "Targets",
        "TargetType",
        "TeamMaterials",
        "Triggered",
        "UITransaction",
        "Unit",
        "UnitBase",
        "UnitBaseView",
        "UnitSlot",
        "UnitView",
        "Velocity",
        "VelocityMultiplier",
        "View",
        "Weakness",
        "Weapon",
        "Weapons",
        "WorldPosition"
    };

    /// <summary>
    /// Position-aligned with the constants and names. Types come from several namespaces, both
    /// Game.* and Assets.Scripts.Game.*, so only the position ties a type to its index. A
    /// misordered entry would attach a type to the wrong index with no compile error, since every
    /// element is just a System.Type.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(Assets.Scripts.Game.Unit.ActionComponent),
        typeof(Game.Attack.AffectedTargets),
        typeof(Assets.Scripts.Game.Age.AgeComponent),
        typeof(Game.Animation.AnimationSpeedComponent),
        typeof(Game.Animation.AnimationSpeedMultiplierComponent),
        typeof(Game.Animation.AnimationTriggerComponent),
        typeof(Assets.Scripts.Game.Animation.AnimatorComponent),
        typeof(Assets.Scripts.Game.Animation.AnimatorFlagComponent),
        typeof(Game.Question.AnswerComponent),
        typeof(Game.Question.AnswerQuestionComponent),
        typeof(Game.Attack.AreaDamageComponent),
        typeof(Game.Arena.ArenaComponent),
        typeof(Game.Arena.ArenaViewComponent),
        typeof(Game.Attack.AttackActionComponent),
        typeof(Assets.Scripts.Game.Attack.AttackCoolDownComponent),
        typeof(Game.Attack.AttackDelayComponent),
        typeof(Game.Fight.AttackReadyComponent),
        typeof(Assets.Scripts.Game.Attack.AttackTimingComponent),
        typeof(Game.Attack.AttackTypeComponent),
        typeof(Game.Attack.AttackVelocityComponent),
        typeof(Game.Effect.AttackVelocityMultiplierComponent),
        typeof(Assets.Scripts.Game.Attack.AttackWindUpComponent),
        typeof(Game.Attack.BaseDamageComponent),
        typeof(Game.Base.BaseIndexComponent),
        typeof(Game.Velocity.BaseVelocityComponent),
        typeof(Game.PowerUp.BombPowerUpComponent),
        typeof(Game.Boost.BoostComponent),
        typeof(Game.Effect.BuffAllUnitsVelocityComponent),
        typeof(Assets.Scripts.Game.Unit.BuildingComponent),
        typeof(Game.Question.CategoryComponent),
        typeof(Game.Effect.Charges.ChargesComponent),
        typeof(Game.Weapon.ChosenWeaponComponent),
        typeof(Game.Cooldown.CooldownComponent),
        typeof(Game.Question.CorrectComponent),
        typeof(Assets.Scripts.Game.Enemy.CurrentEnemyComponent),
        typeof(Game.Question.CurrentQuestionComponent),
        typeof(Game.Attack.DamageComponent),
        typeof(Assets.Scripts.Game.Health.DamageableComponent),
        typeof(Assets.Scripts.Game.Attack.DamageActionComponent),
        typeof(Assets.Scripts.Game.Attack.DamageAllUnitsComponent),
        typeof(Game.Attack.DamagedComponent),
        typeof(Game.View.DamageFeedbackComponent),
        typeof(Game.Effect.DamageMultiplierComponent),
        typeof(Assets.Scripts.Game.Deck.DeckComponent),
        typeof(Assets.Scripts.Game.Time.DelayedActionComponent),
        typeof(Game.Destroy.DestroyingComponent),
        typeof(Game.PowerUp.DisabledComponent),
        typeof(Game.Dome.DomeComponent),
        typeof(Game.Dome.DomeViewComponent),
        typeof(Game.Health.DyingComponent),
        typeof(Assets.Scripts.Game.Enemy.EnemyComponent),
        typeof(Assets.Scripts.Game.Enemy.EnemyCounterComponent),
        typeof(Game.HealthBar.EnemyHealthBarComponent),
        typeof(Game.Range.EntitiesInRangeComponent),
        typeof(Game.PowerUp.ExtendQuestionTimePowerUpComponent),
        typeof(Game.Question.ExtraQuestionsComponent),
        typeof(Assets.Scripts.Game.Unit.FlyingComponent),
        typeof(Game.Effect.FreezeEffectComponent),
        typeof(Game.Question.FrozenTimeComponent),
        typeof(Assets.Scripts.Game.Health.HealthComponent),
        typeof(Game.HealthBar.HealthBarComponent),
        typeof(Game.Hero.HeroComponent),
        typeof(Game.Hero.HeroAnimationParametersComponent),
        typeof(Game.Id.IdComponent),
        typeof(Game.Sound.IgnoreMatchFinishComponent),
        typeof(Game.Level.LoadedLevelComponent),
        typeof(Game.MatchTermination.MatchEndedComponent),
        typeof(Assets.Scripts.Game.Age.MaxAgeComponent),
        typeof(Game.Mission.MissionProgressComponent),
        typeof(Game.Mission.MissionProgressCounterViewComponent),
        typeof(Game.Effect.Trigger.OnAttackEffectComponent),
        typeof(Game.Effect.Trigger.OnDeathEffectComponent),
        typeof(Game.Effect.Trigger.OnNextQuestionEffectComponent),
        typeof(Game.Effect.Trigger.OnQuestionAnsweredEffectComponent),
        typeof(Game.Effect.Trigger.OnQuestionReadyEffectComponent),
        typeof(Game.Id.OwnerComponent),
        typeof(Game.Parenting.ParentComponent),
        typeof(Game.Pause.PausedComponent),
        typeof(Game.Cooldown.PeriodComponent),
        typeof(Assets.Scripts.Game.Unit.PlayerBuildingsComponent),
        typeof(Assets.Scripts.Game.Movement.PositionComponent),
        typeof(Game.PowerUp.PowerUpComponent),
        typeof(Game.PowerUp.PowerUpButtonViewComponent),
        typeof(Game.PowerUp.PowerUpIconComponent),
        typeof(Game.Projectile.ProjectileComponent),
        typeof(Game.Projectile.ProjectileViewComponent),
        typeof(Game.Question.QuestionCounterViewComponent),
        typeof(Game.Question.QuestionProgressComponent),
        typeof(Game.Attack.RadiusComponent),
        typeof(Game.Range.RangeComponent),
        typeof(Game.Unit.ReadyComponent),
        typeof(Game.Mission.RefreshMissionProgressComponent),
        typeof(Assets.Scripts.Game.Time.RemainingTimeComponent),
        typeof(Game.Render.RenderGroupComponent),
        typeof(Assets.Scripts.Game.View.ResourceComponent),
        typeof(Game.Rotation.RotationComponent),
        typeof(Game.Arena.ScrollableBackgroundComponent),
        typeof(Game.PowerUp.SecondChance.SecondChanceActiveComponent),
        typeof(Game.PowerUp.SecondChance.SecondChancePowerUpComponent),
        typeof(Game.Effect.View.SelfVisualEffectOnTriggerComponent),
        typeof(Assets.Scripts.Game.Simulation.SimulationActionComponent),
        typeof(Game.Range.SizeComponent),
        typeof(Game.PowerUp.SkipQuestion.SkipQuestionPowerUpComponent),
        typeof(SkipQuestionPowerUpSystemComponent),
        typeof(Assets.Scripts.Game.Slot.SlotComponent),
        typeof(Assets.Scripts.Game.Slot.SlotCoolDownComponent),
        typeof(Game.Sound.SoundComponent),
        typeof(Game.Effect.View.SoundTriggerComponent),
        typeof(Assets.Scripts.Game.Fight.SpawnUnitComponent),
        typeof(Game.Effect.SpawnUnitEffectComponent),
        typeof(Game.Sound.StopAllSoundsComponent),
        typeof(Assets.Scripts.Game.Simulation.StopSimulationComponent),
        typeof(Assets.Scripts.Game.Fight.TargetPriorityComponent),
        typeof(Game.Fight.TargetsComponent),
        typeof(Assets.Scripts.Game.Unit.TargetTypeComponent),
        typeof(Game.Team.TeamMaterialsComponent),
        typeof(Game.Effect.Trigger.TriggeredComponent),
        typeof(Assets.Scripts.Ui.Base.UITransaction),
        typeof(Game.Unit.UnitComponent),
        typeof(Game.Base.UnitBaseComponent),
        typeof(Game.Base.UnitBaseViewComponent),
        typeof(Game.Position.UnitSlotComponent),
        typeof(Game.Unit.UnitViewComponent),
        typeof(Game.Velocity.VelocityComponent),
        typeof(Game.Effect.VelocityMultiplierComponent),
        typeof(Assets.Scripts.Game.View.ViewComponent),
        typeof(Game.Question.WeaknessComponent),
        typeof(Game.Weapon.WeaponComponent),
        typeof(Game.Weapon.WeaponsComponent),
        typeof(Game.View.WorldPositionComponent)
    };
}
