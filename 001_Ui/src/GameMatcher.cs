/*
 * Hands out one shared matcher per Game component, keyed by the index GameComponentsLookup gives
 * that component. Every named property passes its index to Get. Get fills a slot of the static
 * _matchers array on the first read and returns that same instance after that, so repeated reads
 * of GameMatcher.Health yield one object. That array is the only state; all callers share it for
 * the life of the process, and nothing here ever clears it. The AllOf and AnyOf helpers skip the
 * cache and hand straight to Entitas, building a new matcher on each call from raw indices or from
 * the cached single-component matchers.
 */
using Entitas;

/// <summary>
/// Cached matchers for the Game context, one per component, built on first use like InputMatcher's,
/// plus the compound AllOf/AnyOf over them.
/// </summary>
public sealed class GameMatcher {

    /// <summary>
    /// There is one slot per component index, from 0 through TotalComponents − 1, and each slot
    /// stays null until its property is first read. Only the array reference is readonly; Get
    /// writes the slots. An index at or past TotalComponents throws IndexOutOfRangeException when
    /// accessed; it does not grow the array.
    /// </summary>
    static readonly IMatcher<GameEntity>[] _matchers = new IMatcher<GameEntity>[GameComponentsLookup.TotalComponents];

    /// <summary>
    /// Builds the all-of matcher for exactly one component index the first time that index is asked
    /// for, then serves the stored copy.
    /// </summary>
    static IMatcher<GameEntity> Get(int index) {
        // Null means the matcher is not built yet. After the first call for an index this branch
        // is skipped, so two reads of Position (say index k) both return the object stored in
        // _matchers[k].
        if (_matchers[index] == null) {
            // The cast to the concrete Matcher<GameEntity> class is needed because componentNames
            // is set on that class, and AllOf returns it typed as an interface.
            var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(index);
            // Attaching the lookup's name table lets the matcher print component names instead of
            // bare indices in its text form.
            matcher.componentNames = GameComponentsLookup.componentNames;
            // The matcher is stored only after it has been named, so every cached matcher carries
            // the names.
            _matchers[index] = matcher;
        }

        // This returns the cached instance itself, not a copy, so anything changed on it is seen
        // by every later reader of the same property.
        return _matchers[index];
    }

    /// <summary>
    /// Builds a compound matcher from raw component indices, e.g.
    /// AllOf(GameComponentsLookup.Weapon, GameComponentsLookup.Owner). It is a new object on every
    /// call and is never put in _matchers, so a caller that needs the same one again must keep its
    /// own reference.
    /// </summary>
    public static IAllOfMatcher<GameEntity> AllOf(params int[] indices) { return Matcher<GameEntity>.AllOf(indices); }
    /// <summary>
    /// Same as above, but built from existing matchers such as GameMatcher.Weapon and
    /// GameMatcher.Owner instead of raw indices.
    /// </summary>
    public static IAllOfMatcher<GameEntity> AllOf(params IMatcher<GameEntity>[] matchers) { return Matcher<GameEntity>.AllOf(matchers); }
    /// <summary>
    /// The any-of counterparts: in Entitas terms an entity matches if it has at least one of the
    /// listed components. These are also rebuilt on each call and never cached.
    /// </summary>
    public static IAnyOfMatcher<GameEntity> AnyOf(params int[] indices) { return Matcher<GameEntity>.AnyOf(indices); }
    public static IAnyOfMatcher<GameEntity> AnyOf(params IMatcher<GameEntity>[] matchers) { return Matcher<GameEntity>.AnyOf(matchers); }

    /// <summary>
    /// Each property below follows one pattern: look up the component's index and pass it to Get.
    /// The first read of a property pays for building its matcher, and every later read is an array
    /// lookup. Because the array slot is shared, this matcher is the same object wherever Action is
    /// read.
    /// </summary>
    public static IMatcher<GameEntity> Action { get { return Get(GameComponentsLookup.Action); } }
    public static IMatcher<GameEntity> AffectedTargets { get { return Get(GameComponentsLookup.AffectedTargets); } }
    public static IMatcher<GameEntity> Age { get { return Get(GameComponentsLookup.Age); } }
    public static IMatcher<GameEntity> AnimationSpeed { get { return Get(GameComponentsLookup.AnimationSpeed); } }
    public static IMatcher<GameEntity> AnimationSpeedMultiplier { get { return Get(GameComponentsLookup.AnimationSpeedMultiplier); } }
    public static IMatcher<GameEntity> AnimationTrigger { get { return Get(GameComponentsLookup.AnimationTrigger); } }
    public static IMatcher<GameEntity> Animator { get { return Get(GameComponentsLookup.Animator); } }
    public static IMatcher<GameEntity> AnimatorFlag { get { return Get(GameComponentsLookup.AnimatorFlag); } }
    public static IMatcher<GameEntity> Answer { get { return Get(GameComponentsLookup.Answer); } }
    public static IMatcher<GameEntity> AnswerQuestion { get { return Get(GameComponentsLookup.AnswerQuestion); } }
    public static IMatcher<GameEntity> AreaDamage { get { return Get(GameComponentsLookup.AreaDamage); } }
    public static IMatcher<GameEntity> Arena { get { return Get(GameComponentsLookup.Arena); } }
    public static IMatcher<GameEntity> ArenaView { get { return Get(GameComponentsLookup.ArenaView); } }
    public static IMatcher<GameEntity> AttackAction { get { return Get(GameComponentsLookup.AttackAction); } }
    /// <summary>
    /// AttackCoolDown, Cooldown and SlotCoolDown are three separate components with different
    /// spellings. Each name maps to its own index and its own cached matcher.
    /// </summary>
    public static IMatcher<GameEntity> AttackCoolDown { get { return Get(GameComponentsLookup.AttackCoolDown); } }
    public static IMatcher<GameEntity> AttackDelay { get { return Get(GameComponentsLookup.AttackDelay); } }
    public static IMatcher<GameEntity> AttackReady { get { return Get(GameComponentsLookup.AttackReady); } }
    public static IMatcher<GameEntity> AttackTiming { get { return Get(GameComponentsLookup.AttackTiming); } }
    public static IMatcher<GameEntity> AttackType { get { return Get(GameComponentsLookup.AttackType); } }
    public static IMatcher<GameEntity> AttackVelocity { get { return Get(GameComponentsLookup.AttackVelocity); } }
    public static IMatcher<GameEntity> AttackVelocityMultiplier { get { return Get(GameComponentsLookup.AttackVelocityMultiplier); } }
    public static IMatcher<GameEntity> AttackWindUp { get { return Get(GameComponentsLookup.AttackWindUp); } }
    public static IMatcher<GameEntity> BaseDamage { get { return Get(GameComponentsLookup.BaseDamage); } }
    public static IMatcher<GameEntity> BaseIndex { get { return Get(GameComponentsLookup.BaseIndex); } }
    public static IMatcher<GameEntity> BaseVelocity { get { return Get(GameComponentsLookup.BaseVelocity); } }
    public static IMatcher<GameEntity> BombPowerUp { get { return Get(GameComponentsLookup.BombPowerUp); } }
    public static IMatcher<GameEntity> Boost { get { return Get(GameComponentsLookup.Boost); } }
    public static IMatcher<GameEntity> BuffAllUnitsVelocity { get { return Get(GameComponentsLookup.BuffAllUnitsVelocity); } }
    public static IMatcher<GameEntity> Building { get { return Get(GameComponentsLookup.Building); } }
    public static IMatcher<GameEntity> Category { get { return Get(GameComponentsLookup.Category); } }
    public static IMatcher<GameEntity> Charges { get { return Get(GameComponentsLookup.Charges); } }
    /// <summary>
    /// ChosenWeapon, Weapon and Weapons are resolved independently. Each has its own lookup index
    /// and slot, so matching an entity with both a chosen weapon and a weapon list takes
    /// AllOf(ChosenWeapon, Weapons).
    /// </summary>
    public static IMatcher<GameEntity> ChosenWeapon { get { return Get(GameComponentsLookup.ChosenWeapon); } }
    public static IMatcher<GameEntity> Cooldown { get { return Get(GameComponentsLookup.Cooldown); } }
    public static IMatcher<GameEntity> Correct { get { return Get(GameComponentsLookup.Correct); } }
    public static IMatcher<GameEntity> CurrentEnemy { get { return Get(GameComponentsLookup.CurrentEnemy); } }
    public static IMatcher<GameEntity> CurrentQuestion { get { return Get(GameComponentsLookup.CurrentQuestion); } }
    public static IMatcher<GameEntity> Damage { get { return Get(GameComponentsLookup.Damage); } }
    public static IMatcher<GameEntity> Damageable { get { return Get(GameComponentsLookup.Damageable); } }
    public static IMatcher<GameEntity> DamageAction { get { return Get(GameComponentsLookup.DamageAction); } }
    public static IMatcher<GameEntity> DamageAllUnits { get { return Get(GameComponentsLookup.DamageAllUnits); } }
    public static IMatcher<GameEntity> Damaged { get { return Get(GameComponentsLookup.Damaged); } }
    public static IMatcher<GameEntity> DamageFeedback { get { return Get(GameComponentsLookup.DamageFeedback); } }
    public static IMatcher<GameEntity> DamageMultiplier { get { return Get(GameComponentsLookup.DamageMultiplier); } }
    public static IMatcher<GameEntity> Deck { get { return Get(GameComponentsLookup.Deck); } }
    public static IMatcher<GameEntity> DelayedAction { get { return Get(GameComponentsLookup.DelayedAction); } }
    public static IMatcher<GameEntity> Destroying { get { return Get(GameComponentsLookup.Destroying); } }
    public static IMatcher<GameEntity> Disabled { get { return Get(GameComponentsLookup.Disabled); } }
    public static IMatcher<GameEntity> Dome { get { return Get(GameComponentsLookup.Dome); } }
    public static IMatcher<GameEntity> DomeView { get { return Get(GameComponentsLookup.DomeView); } }
    public static IMatcher<GameEntity> Dying { get { return Get(GameComponentsLookup.Dying); } }
    public static IMatcher<GameEntity> Enemy { get { return Get(GameComponentsLookup.Enemy); } }
    public static IMatcher<GameEntity> EnemyCounter { get { return Get(GameComponentsLookup.EnemyCounter); } }
    public static IMatcher<GameEntity> EnemyHealthBar { get { return Get(GameComponentsLookup.EnemyHealthBar); } }
    public static IMatcher<GameEntity> EntitiesInRange { get { return Get(GameComponentsLookup.EntitiesInRange); } }
    public static IMatcher<GameEntity> ExtendQuestionTimePowerUp { get { return Get(GameComponentsLookup.ExtendQuestionTimePowerUp); } }
    public static IMatcher<GameEntity> ExtraQuestions { get { return Get(GameComponentsLookup.ExtraQuestions); } }
    public static IMatcher<GameEntity> Flying { get { return Get(GameComponentsLookup.Flying); } }
    public static IMatcher<GameEntity> FreezeEffect { get { return Get(GameComponentsLookup.FreezeEffect); } }
    public static IMatcher<GameEntity> FrozenTime { get { return Get(GameComponentsLookup.FrozenTime); } }
    public static IMatcher<GameEntity> Health { get { return Get(GameComponentsLookup.Health); } }
    public static IMatcher<GameEntity> HealthBar { get { return Get(GameComponentsLookup.HealthBar); } }
    public static IMatcher<GameEntity> Hero { get { return Get(GameComponentsLookup.Hero); } }
    public static IMatcher<GameEntity> HeroAnimationParameters { get { return Get(GameComponentsLookup.HeroAnimationParameters); } }
    public static IMatcher<GameEntity> Id { get { return Get(GameComponentsLookup.Id); } }
    public static IMatcher<GameEntity> IgnoreMatchFinish { get { return Get(GameComponentsLookup.IgnoreMatchFinish); } }
    public static IMatcher<GameEntity> LoadedLevel { get { return Get(GameComponentsLookup.LoadedLevel); } }
    public static IMatcher<GameEntity> MatchEnded { get { return Get(GameComponentsLookup.MatchEnded); } }
    /// <summary>
    /// Age and MaxAge are distinct components with separate slots. To require both, combine them,
    /// as in AllOf(Age, MaxAge); this builds a fresh matcher each call, unlike the two cached ones
    /// it is made from.
    /// </summary>
    public static IMatcher<GameEntity> MaxAge { get { return Get(GameComponentsLookup.MaxAge); } }
    public static IMatcher<GameEntity> MissionProgress { get { return Get(GameComponentsLookup.MissionProgress); } }
    public static IMatcher<GameEntity> MissionProgressCounterView { get { return Get(GameComponentsLookup.MissionProgressCounterView); } }
    public static IMatcher<GameEntity> OnAttackEffect { get { return Get(GameComponentsLookup.OnAttackEffect); } }
    public static IMatcher<GameEntity> OnDeathEffect { get { return Get(GameComponentsLookup.OnDeathEffect); } }
    public static IMatcher<GameEntity> OnNextQuestionEffect { get { return Get(GameComponentsLookup.OnNextQuestionEffect); } }
    public static IMatcher<GameEntity> OnQuestionAnsweredEffect { get { return Get(GameComponentsLookup.OnQuestionAnsweredEffect); } }
    public static IMatcher<GameEntity> OnQuestionReadyEffect { get { return Get(GameComponentsLookup.OnQuestionReadyEffect); } }
    public static IMatcher<GameEntity> Owner { get { return Get(GameComponentsLookup.Owner); } }
    public static IMatcher<GameEntity> Parent { get { return Get(GameComponentsLookup.Parent); } }
    public static IMatcher<GameEntity> Paused { get { return Get(GameComponentsLookup.Paused); } }
    public static IMatcher<GameEntity> Period { get { return Get(GameComponentsLookup.Period); } }
    public static IMatcher<GameEntity> PlayerBuildings { get { return Get(GameComponentsLookup.PlayerBuildings); } }
    public static IMatcher<GameEntity> Position { get { return Get(GameComponentsLookup.Position); } }
    public static IMatcher<GameEntity> PowerUp { get { return Get(GameComponentsLookup.PowerUp); } }
    public static IMatcher<GameEntity> PowerUpButtonView { get { return Get(GameComponentsLookup.PowerUpButtonView); } }
    public static IMatcher<GameEntity> PowerUpIcon { get { return Get(GameComponentsLookup.PowerUpIcon); } }
    public static IMatcher<GameEntity> Projectile { get { return Get(GameComponentsLookup.Projectile); } }
    public static IMatcher<GameEntity> ProjectileView { get { return Get(GameComponentsLookup.ProjectileView); } }
    public static IMatcher<GameEntity> QuestionCounterView { get { return Get(GameComponentsLookup.QuestionCounterView); } }
    public static IMatcher<GameEntity> QuestionProgress { get { return Get(GameComponentsLookup.QuestionProgress); } }
    public static IMatcher<GameEntity> Radius { get { return Get(GameComponentsLookup.Radius); } }
    public static IMatcher<GameEntity> Range { get { return Get(GameComponentsLookup.Range); } }
    public static IMatcher<GameEntity> Ready { get { return Get(GameComponentsLookup.Ready); } }
    public static IMatcher<GameEntity> RefreshMissionProgress { get { return Get(GameComponentsLookup.RefreshMissionProgress); } }
    public static IMatcher<GameEntity> RemainingTime { get { return Get(GameComponentsLookup.RemainingTime); } }
    public static IMatcher<GameEntity> RenderGroup { get { return Get(GameComponentsLookup.RenderGroup); } }
    public static IMatcher<GameEntity> Resource { get { return Get(GameComponentsLookup.Resource); } }
    public static IMatcher<GameEntity> Rotation { get { return Get(GameComponentsLookup.Rotation); } }
    public static IMatcher<GameEntity> ScrollableBackground { get { return Get(GameComponentsLookup.ScrollableBackground); } }
    public static IMatcher<GameEntity> SecondChanceActive { get { return Get(GameComponentsLookup.SecondChanceActive); } }
    public static IMatcher<GameEntity> SecondChancePowerUp { get { return Get(GameComponentsLookup.SecondChancePowerUp); } }
    public static IMatcher<GameEntity> SelfVisualEffectOnTrigger { get { return Get(GameComponentsLookup.SelfVisualEffectOnTrigger); } }
    public static IMatcher<GameEntity> SimulationAction { get { return Get(GameComponentsLookup.SimulationAction); } }
    public static IMatcher<GameEntity> Size { get { return Get(GameComponentsLookup.Size); } }
    public static IMatcher<GameEntity> SkipQuestionPowerUp { get { return Get(GameComponentsLookup.SkipQuestionPowerUp); } }
    /// <summary>
    /// This one is resolved like every other entry even though its name ends in System. It is still
    /// just an index in GameComponentsLookup.
    /// </summary>
    public static IMatcher<GameEntity> SkipQuestionPowerUpSystem { get { return Get(GameComponentsLookup.SkipQuestionPowerUpSystem); } }
    public static IMatcher<GameEntity> Slot { get { return Get(GameComponentsLookup.Slot); } }
    public static IMatcher<GameEntity> SlotCoolDown { get { return Get(GameComponentsLookup.SlotCoolDown); } }
    public static IMatcher<GameEntity> Sound { get { return Get(GameComponentsLookup.Sound); } }
    public static IMatcher<GameEntity> SoundTrigger { get { return Get(GameComponentsLookup.SoundTrigger); } }
    public static IMatcher<GameEntity> SpawnUnit { get { return Get(GameComponentsLookup.SpawnUnit); } }
    public static IMatcher<GameEntity> SpawnUnitEffect { get { return Get(GameComponentsLookup.SpawnUnitEffect); } }
    public static IMatcher<GameEntity> StopAllSounds { get { return Get(GameComponentsLookup.StopAllSounds); } }
    public static IMatcher<GameEntity> StopSimulation { get { return Get(GameComponentsLookup.StopSimulation); } }
    public static IMatcher<GameEntity> TargetPriority { get { return Get(GameComponentsLookup.TargetPriority); } }
    public static IMatcher<GameEntity> Targets { get { return Get(GameComponentsLookup.Targets); } }
    public static IMatcher<GameEntity> TargetType { get { return Get(GameComponentsLookup.TargetType); } }
    public static IMatcher<GameEntity> TeamMaterials { get { return Get(GameComponentsLookup.TeamMaterials); } }
    public static IMatcher<GameEntity> Triggered { get { return Get(GameComponentsLookup.Triggered); } }
    public static IMatcher<GameEntity> UITransaction { get { return Get(GameComponentsLookup.UITransaction); } }
    public static IMatcher<GameEntity> Unit { get { return Get(GameComponentsLookup.Unit); } }
    public static IMatcher<GameEntity> UnitBase { get { return Get(GameComponentsLookup.UnitBase); } }
    public static IMatcher<GameEntity> UnitBaseView { get { return Get(GameComponentsLookup.UnitBaseView); } }
    public static IMatcher<GameEntity> UnitSlot { get { return Get(GameComponentsLookup.UnitSlot); } }
    public static IMatcher<GameEntity> UnitView { get { return Get(GameComponentsLookup.UnitView); } }
    public static IMatcher<GameEntity> Velocity { get { return Get(GameComponentsLookup.Velocity); } }
    public static IMatcher<GameEntity> VelocityMultiplier { get { return Get(GameComponentsLookup.VelocityMultiplier); } }
    public static IMatcher<GameEntity> View { get { return Get(GameComponentsLookup.View); } }
    public static IMatcher<GameEntity> Weakness { get { return Get(GameComponentsLookup.Weakness); } }
    /// <summary>
    /// Matches entities carrying the WeaponComponent above, that is, those holding a weapon Code
    /// string.
    /// </summary>
    public static IMatcher<GameEntity> Weapon { get { return Get(GameComponentsLookup.Weapon); } }
    /// <summary>
    /// Matches entities carrying the WeaponsComponent above. Having the component says nothing
    /// about its Weapons list being non-empty or even non-null.
    /// </summary>
    public static IMatcher<GameEntity> Weapons { get { return Get(GameComponentsLookup.Weapons); } }
    /// <summary>
    /// This is the last of the named properties. A Game component without an entry here can still
    /// be matched by passing its lookup index to AllOf or AnyOf.
    /// </summary>
    public static IMatcher<GameEntity> WorldPosition { get { return Get(GameComponentsLookup.WorldPosition); } }
}
