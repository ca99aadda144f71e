/// <summary>
/// Gives each game entity typed access to the components the game attaches to it, on top of the
/// Entitas.Entity base class. Each data component gets a getter, a has-check, and Add, Replace and
/// Remove methods that take the component's fields as arguments. Each field-less flag component
/// gets a boolean property instead. Every member finds its component by the slot index in
/// GameComponentsLookup and hands the work to the base methods. Add and Replace take an instance
/// from CreateComponent and fill in the fields before attaching it; Add expects an empty slot,
/// while Replace works whether or not the slot is filled. Flag properties attach one static
/// instance per flag, and only when the requested state differs from the current one.
/// </summary>
public sealed class GameEntity : Entitas.Entity {

    /// <summary>
    /// The getter casts the Action slot's content to ActionComponent. Entitas.Entity.GetComponent
    /// throws when the slot is empty, so check hasAction first wherever the component may be
    /// missing. The object returned is the live instance the entity holds, not a copy.
    /// </summary>
    public Assets.Scripts.Game.Unit.ActionComponent action { get { return (Assets.Scripts.Game.Unit.ActionComponent)GetComponent(GameComponentsLookup.Action); } }
    public bool hasAction { get { return HasComponent(GameComponentsLookup.Action); } }

    /// <summary>
    /// CreateComponent may hand back a pooled instance last used by another entity, so the Action
    /// field is assigned before the component is attached, which keeps stale data out. AddComponent
    /// throws if the entity already has an Action; use ReplaceAction where that can happen.
    /// </summary>
    public void AddAction(Assets.Scripts.Game.Unit.Action newAction) {
        var index = GameComponentsLookup.Action;
        var component = CreateComponent<Assets.Scripts.Game.Unit.ActionComponent>(index);
        component.Action = newAction;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds a new instance instead of editing the current one, because ReplaceComponent is what
    /// raises the entity's replaced event that groups and collectors listen to. On an entity with
    /// no Action it simply attaches the component, so it never fails where AddAction would.
    /// </summary>
    public void ReplaceAction(Assets.Scripts.Game.Unit.Action newAction) {
        var index = GameComponentsLookup.Action;
        var component = CreateComponent<Assets.Scripts.Game.Unit.ActionComponent>(index);
        component.Action = newAction;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// The base RemoveComponent throws when no Action is present, so callers that are unsure should
    /// test hasAction first. The removed instance goes back to the slot's pool, where a later
    /// CreateComponent call can pick it up.
    /// </summary>
    public void RemoveAction() {
        RemoveComponent(GameComponentsLookup.Action);
    }

    /// <summary>
    /// Returns the live AffectedTargets instance. Writing to its Count directly changes the data
    /// but raises no replaced event, so code that reacts to this slot only sees changes made
    /// through ReplaceAffectedTargets.
    /// </summary>
    public Game.Attack.AffectedTargets affectedTargets { get { return (Game.Attack.AffectedTargets)GetComponent(GameComponentsLookup.AffectedTargets); } }
    public bool hasAffectedTargets { get { return HasComponent(GameComponentsLookup.AffectedTargets); } }

    /// <summary>
    /// Stores any int as Count, zero and negatives included, because nothing here checks the range;
    /// any limit has to be kept by the caller. AddComponent throws if the entity already has
    /// AffectedTargets.
    /// </summary>
    public void AddAffectedTargets(int newCount) {
        var index = GameComponentsLookup.AffectedTargets;
        var component = CreateComponent<Game.Attack.AffectedTargets>(index);
        component.Count = newCount;
        AddComponent(index, component);
    }

    /// <summary>
    /// Example: with Count 3 attached, ReplaceAffectedTargets(2) puts a new instance with Count 2
    /// into the slot. The old instance returns to the pool, and listeners receive both the previous
    /// and the new component.
    /// </summary>
    public void ReplaceAffectedTargets(int newCount) {
        var index = GameComponentsLookup.AffectedTargets;
        var component = CreateComponent<Game.Attack.AffectedTargets>(index);
        component.Count = newCount;
        ReplaceComponent(index, component);
    }

    public void RemoveAffectedTargets() {
        RemoveComponent(GameComponentsLookup.AffectedTargets);
    }

    /// <summary>
    /// Age and MaxAge live in separate slots, so having one says nothing about the other. Check
    /// hasAge and hasMaxAge separately before reading either getter, since each one throws on an
    /// empty slot.
    /// </summary>
    public Assets.Scripts.Game.Age.AgeComponent age { get { return (Assets.Scripts.Game.Age.AgeComponent)GetComponent(GameComponentsLookup.Age); } }
    public bool hasAge { get { return HasComponent(GameComponentsLookup.Age); } }

    /// <summary>
    /// The fint is stored exactly as passed. Because CreateComponent may reuse a pooled
    /// AgeComponent, Age is overwritten before AddComponent runs, which throws if the entity
    /// already has an age.
    /// </summary>
    public void AddAge(DeterministicSimulation.fint newAge) {
        var index = GameComponentsLookup.Age;
        var component = CreateComponent<Assets.Scripts.Game.Age.AgeComponent>(index);
        component.Age = newAge;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each call swaps in a fresh AgeComponent and raises the replaced event. On an entity without
    /// an age it attaches one instead, so it can be used as an add-or-update.
    /// </summary>
    public void ReplaceAge(DeterministicSimulation.fint newAge) {
        var index = GameComponentsLookup.Age;
        var component = CreateComponent<Assets.Scripts.Game.Age.AgeComponent>(index);
        component.Age = newAge;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws through the base RemoveComponent when no Age is attached. After it succeeds, hasAge
    /// is false and the age getter throws until an age is added again.
    /// </summary>
    public void RemoveAge() {
        RemoveComponent(GameComponentsLookup.Age);
    }

    /// <summary>
    /// AnimationSpeed and AnimationSpeedMultiplier are two independent slots holding plain floats
    /// rather than fint. Nothing here combines them; code that needs both must read both slots and
    /// check each with its own has-property.
    /// </summary>
    public Game.Animation.AnimationSpeedComponent animationSpeed { get { return (Game.Animation.AnimationSpeedComponent)GetComponent(GameComponentsLookup.AnimationSpeed); } }
    public bool hasAnimationSpeed { get { return HasComponent(GameComponentsLookup.AnimationSpeed); } }

    /// <summary>
    /// Stores any float as given, including zero, negative values, NaN or infinity, since no
    /// validation happens here. AddComponent throws when the entity already carries an
    /// AnimationSpeed; use ReplaceAnimationSpeed to update it.
    /// </summary>
    public void AddAnimationSpeed(float newSpeed) {
        var index = GameComponentsLookup.AnimationSpeed;
        var component = CreateComponent<Game.Animation.AnimationSpeedComponent>(index);
        component.Speed = newSpeed;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing an existing speed raises the replaced event with both instances, so reactive code
    /// sees the new value. Assigning animationSpeed.Speed directly would change the number
    /// silently.
    /// </summary>
    public void ReplaceAnimationSpeed(float newSpeed) {
        var index = GameComponentsLookup.AnimationSpeed;
        var component = CreateComponent<Game.Animation.AnimationSpeedComponent>(index);
        component.Speed = newSpeed;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Removing the speed does not touch AnimationSpeedMultiplier; each of the two slots has to be
    /// cleared on its own.
    /// </summary>
    public void RemoveAnimationSpeed() {
        RemoveComponent(GameComponentsLookup.AnimationSpeed);
    }

    public Game.Animation.AnimationSpeedMultiplierComponent animationSpeedMultiplier { get { return (Game.Animation.AnimationSpeedMultiplierComponent)GetComponent(GameComponentsLookup.AnimationSpeedMultiplier); } }
    public bool hasAnimationSpeedMultiplier { get { return HasComponent(GameComponentsLookup.AnimationSpeedMultiplier); } }

    /// <summary>
    /// The parameter is named newSpeed, but it goes into the multiplier component's own Speed
    /// field. AnimationSpeed in its own slot stays unchanged.
    /// </summary>
    public void AddAnimationSpeedMultiplier(float newSpeed) {
        var index = GameComponentsLookup.AnimationSpeedMultiplier;
        var component = CreateComponent<Game.Animation.AnimationSpeedMultiplierComponent>(index);
        component.Speed = newSpeed;
        AddComponent(index, component);
    }

    /// <summary>
    /// Works whether or not a multiplier is present: with none, it attaches one; with one, it swaps
    /// in a new instance and raises the replaced event carrying the old and new values.
    /// </summary>
    public void ReplaceAnimationSpeedMultiplier(float newSpeed) {
        var index = GameComponentsLookup.AnimationSpeedMultiplier;
        var component = CreateComponent<Game.Animation.AnimationSpeedMultiplierComponent>(index);
        component.Speed = newSpeed;
        ReplaceComponent(index, component);
    }

    public void RemoveAnimationSpeedMultiplier() {
        RemoveComponent(GameComponentsLookup.AnimationSpeedMultiplier);
    }

    /// <summary>
    /// AnimationTrigger holds a single string Name. Null or empty names are stored as passed, since
    /// neither Add nor Replace checks the text, so readers that use the name must cope with such
    /// values themselves.
    /// </summary>
    public Game.Animation.AnimationTriggerComponent animationTrigger { get { return (Game.Animation.AnimationTriggerComponent)GetComponent(GameComponentsLookup.AnimationTrigger); } }
    public bool hasAnimationTrigger { get { return HasComponent(GameComponentsLookup.AnimationTrigger); } }

    /// <summary>
    /// The name is copied into a possibly pooled component before attaching. Strings are immutable,
    /// so later changes in the caller cannot alter the stored name.
    /// </summary>
    public void AddAnimationTrigger(string newName) {
        var index = GameComponentsLookup.AnimationTrigger;
        var component = CreateComponent<Game.Animation.AnimationTriggerComponent>(index);
        component.Name = newName;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swapping the trigger name raises the replaced event even when the new name equals the old
    /// one, because ReplaceComponent does not compare field values.
    /// </summary>
    public void ReplaceAnimationTrigger(string newName) {
        var index = GameComponentsLookup.AnimationTrigger;
        var component = CreateComponent<Game.Animation.AnimationTriggerComponent>(index);
        component.Name = newName;
        ReplaceComponent(index, component);
    }

    public void RemoveAnimationTrigger() {
        RemoveComponent(GameComponentsLookup.AnimationTrigger);
    }

    /// <summary>
    /// Holds a reference to a UnityEngine.Animator, not a copy. Unity's overloaded equality makes a
    /// destroyed Animator compare equal to null, so a null test on animator.Animator is how readers
    /// can notice that the object is gone.
    /// </summary>
    public Assets.Scripts.Game.Animation.AnimatorComponent animator { get { return (Assets.Scripts.Game.Animation.AnimatorComponent)GetComponent(GameComponentsLookup.Animator); } }
    public bool hasAnimator { get { return HasComponent(GameComponentsLookup.Animator); } }

    /// <summary>
    /// The component keeps only the reference. The Animator's lifetime stays with its GameObject,
    /// and removing this component does not destroy it.
    /// </summary>
    public void AddAnimator(UnityEngine.Animator newAnimator) {
        var index = GameComponentsLookup.Animator;
        var component = CreateComponent<Assets.Scripts.Game.Animation.AnimatorComponent>(index);
        component.Animator = newAnimator;
        AddComponent(index, component);
    }

    /// <summary>
    /// Pointing the entity at a different Animator goes through ReplaceComponent. Listeners on this
    /// slot therefore see the switch, and the previous component instance returns to the pool.
    /// </summary>
    public void ReplaceAnimator(UnityEngine.Animator newAnimator) {
        var index = GameComponentsLookup.Animator;
        var component = CreateComponent<Assets.Scripts.Game.Animation.AnimatorComponent>(index);
        component.Animator = newAnimator;
        ReplaceComponent(index, component);
    }

    public void RemoveAnimator() {
        RemoveComponent(GameComponentsLookup.Animator);
    }

    /// <summary>
    /// AnimatorFlag stores one string Value in its own slot, separate from AnimationTrigger's Name.
    /// Both may sit on the same entity at once, and neither method touches the other slot.
    /// </summary>
    public Assets.Scripts.Game.Animation.AnimatorFlagComponent animatorFlag { get { return (Assets.Scripts.Game.Animation.AnimatorFlagComponent)GetComponent(GameComponentsLookup.AnimatorFlag); } }
    public bool hasAnimatorFlag { get { return HasComponent(GameComponentsLookup.AnimatorFlag); } }

    /// <summary>
    /// AddComponent throws if the entity already carries an AnimatorFlag. Use ReplaceAnimatorFlag
    /// when the flag may already be set.
    /// </summary>
    public void AddAnimatorFlag(string newValue) {
        var index = GameComponentsLookup.AnimatorFlag;
        var component = CreateComponent<Assets.Scripts.Game.Animation.AnimatorFlagComponent>(index);
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAnimatorFlag(string newValue) {
        var index = GameComponentsLookup.AnimatorFlag;
        var component = CreateComponent<Assets.Scripts.Game.Animation.AnimatorFlagComponent>(index);
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAnimatorFlag() {
        RemoveComponent(GameComponentsLookup.AnimatorFlag);
    }

    /// <summary>
    /// Answer keeps a plain int Index. Nothing here bounds it against any list of choices, so a
    /// negative or too-large index is stored unchanged and has to be handled by the code that reads
    /// it.
    /// </summary>
    public Game.Question.AnswerComponent answer { get { return (Game.Question.AnswerComponent)GetComponent(GameComponentsLookup.Answer); } }
    public bool hasAnswer { get { return HasComponent(GameComponentsLookup.Answer); } }

    /// <summary>
    /// Adds the index on an entity that has no answer yet. A second AddAnswer without a
    /// RemoveAnswer in between throws from the base AddComponent.
    /// </summary>
    public void AddAnswer(int newIndex) {
        var index = GameComponentsLookup.Answer;
        var component = CreateComponent<Game.Question.AnswerComponent>(index);
        component.Index = newIndex;
        AddComponent(index, component);
    }

    public void ReplaceAnswer(int newIndex) {
        var index = GameComponentsLookup.Answer;
        var component = CreateComponent<Game.Question.AnswerComponent>(index);
        component.Index = newIndex;
        ReplaceComponent(index, component);
    }

    public void RemoveAnswer() {
        RemoveComponent(GameComponentsLookup.Answer);
    }

    public Game.Question.AnswerQuestionComponent answerQuestion { get { return (Game.Question.AnswerQuestionComponent)GetComponent(GameComponentsLookup.AnswerQuestion); } }
    public bool hasAnswerQuestion { get { return HasComponent(GameComponentsLookup.AnswerQuestion); } }

    /// <summary>
    /// Stores the QuestionResult value as given. AnswerQuestion and Answer are separate slots, so
    /// an entity can hold either, both or neither.
    /// </summary>
    public void AddAnswerQuestion(Game.Question.QuestionResult newResult) {
        var index = GameComponentsLookup.AnswerQuestion;
        var component = CreateComponent<Game.Question.AnswerQuestionComponent>(index);
        component.Result = newResult;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing the result raises the replaced event, which lets reactive code handle a second
    /// result for the same entity without removing the component first.
    /// </summary>
    public void ReplaceAnswerQuestion(Game.Question.QuestionResult newResult) {
        var index = GameComponentsLookup.AnswerQuestion;
        var component = CreateComponent<Game.Question.AnswerQuestionComponent>(index);
        component.Result = newResult;
        ReplaceComponent(index, component);
    }

    public void RemoveAnswerQuestion() {
        RemoveComponent(GameComponentsLookup.AnswerQuestion);
    }

    public Game.Attack.AreaDamageComponent areaDamage { get { return (Game.Attack.AreaDamageComponent)GetComponent(GameComponentsLookup.AreaDamage); } }
    public bool hasAreaDamage { get { return HasComponent(GameComponentsLookup.AreaDamage); } }

    /// <summary>
    /// Sets all five AreaDamage fields before attaching, so a pooled instance carries no leftovers.
    /// Example: AddAreaDamage(30, p, r, 1, t) yields Damage 30, Position p, Radius r, Lane 1 and
    /// AffectedUnitType t. No field is range-checked, so zero or negative damage and radius are
    /// kept as given.
    /// </summary>
    public void AddAreaDamage(int newDamage, DeterministicSimulation.fint newPosition, DeterministicSimulation.fint newRadius, int newLane, Assets.Scripts.Domain.Model.UnitTargetType newAffectedUnitType) {
        var index = GameComponentsLookup.AreaDamage;
        var component = CreateComponent<Game.Attack.AreaDamageComponent>(index);
        component.Damage = newDamage;
        component.Position = newPosition;
        component.Radius = newRadius;
        component.Lane = newLane;
        component.AffectedUnitType = newAffectedUnitType;
        AddComponent(index, component);
    }

    /// <summary>
    /// Same field order as AddAreaDamage: damage, position, radius, lane, target type. Position and
    /// radius are both fint, so swapping them still compiles, and only the argument order keeps
    /// them apart.
    /// </summary>
    public void ReplaceAreaDamage(int newDamage, DeterministicSimulation.fint newPosition, DeterministicSimulation.fint newRadius, int newLane, Assets.Scripts.Domain.Model.UnitTargetType newAffectedUnitType) {
        var index = GameComponentsLookup.AreaDamage;
        var component = CreateComponent<Game.Attack.AreaDamageComponent>(index);
        component.Damage = newDamage;
        component.Position = newPosition;
        component.Radius = newRadius;
        component.Lane = newLane;
        component.AffectedUnitType = newAffectedUnitType;
        ReplaceComponent(index, component);
    }

    public void RemoveAreaDamage() {
        RemoveComponent(GameComponentsLookup.AreaDamage);
    }

    /// <summary>
    /// One shared, field-less instance. The isArena setter attaches this same object to each entity
    /// it flags, which works because the component carries no per-entity data.
    /// </summary>
    static readonly Game.Arena.ArenaComponent arenaComponent = new Game.Arena.ArenaComponent();

    /// <summary>
    /// The getter only tests the slot. The setter acts only when the value changes, because
    /// AddComponent throws on an occupied slot and RemoveComponent on an empty one. The guard also
    /// means setting the current value again raises no added or removed event.
    /// </summary>
    public bool isArena {
        get { return HasComponent(GameComponentsLookup.Arena); }
        set {
            if (value != isArena) {
                var index = GameComponentsLookup.Arena;
                if (value) {
                    AddComponent(index, arenaComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public Game.Arena.ArenaViewComponent arenaView { get { return (Game.Arena.ArenaViewComponent)GetComponent(GameComponentsLookup.ArenaView); } }
    public bool hasArenaView { get { return HasComponent(GameComponentsLookup.ArenaView); } }

    /// <summary>
    /// Stores the IArenaView reference itself. Whatever object implements the interface stays
    /// shared with its other holders, and the component never copies or owns it.
    /// </summary>
    public void AddArenaView(Game.Arena.IArenaView newView) {
        var index = GameComponentsLookup.ArenaView;
        var component = CreateComponent<Game.Arena.ArenaViewComponent>(index);
        component.View = newView;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replaces the arena view through ReplaceComponent, so listeners get the old and the new view.
    /// A null view is stored without complaint.
    /// </summary>
    public void ReplaceArenaView(Game.Arena.IArenaView newView) {
        var index = GameComponentsLookup.ArenaView;
        var component = CreateComponent<Game.Arena.ArenaViewComponent>(index);
        component.View = newView;
        ReplaceComponent(index, component);
    }

    public void RemoveArenaView() {
        RemoveComponent(GameComponentsLookup.ArenaView);
    }

    public Game.Attack.AttackActionComponent attackAction { get { return (Game.Attack.AttackActionComponent)GetComponent(GameComponentsLookup.AttackAction); } }
    public bool hasAttackAction { get { return HasComponent(GameComponentsLookup.AttackAction); } }

    /// <summary>
    /// Sets the delay, the damage, the affected target type and the target. The target is named by
    /// its long TargetId rather than a GameEntity reference, so turning it back into an entity, and
    /// handling a target that is gone, is up to the reader.
    /// </summary>
    public void AddAttackAction(DeterministicSimulation.fint newDelay, int newDamage, Assets.Scripts.Domain.Model.UnitTargetType newAffectedTargetType, long newTargetId) {
        var index = GameComponentsLookup.AttackAction;
        var component = CreateComponent<Game.Attack.AttackActionComponent>(index);
        component.Delay = newDelay;
        component.Damage = newDamage;
        component.AffectedTargetType = newAffectedTargetType;
        component.TargetId = newTargetId;
        AddComponent(index, component);
    }

    /// <summary>
    /// A full replacement: all four fields must be supplied even when only one changes. The
    /// readable way to keep the others is to pass the current attackAction values back in.
    /// </summary>
    public void ReplaceAttackAction(DeterministicSimulation.fint newDelay, int newDamage, Assets.Scripts.Domain.Model.UnitTargetType newAffectedTargetType, long newTargetId) {
        var index = GameComponentsLookup.AttackAction;
        var component = CreateComponent<Game.Attack.AttackActionComponent>(index);
        component.Delay = newDelay;
        component.Damage = newDamage;
        component.AffectedTargetType = newAffectedTargetType;
        component.TargetId = newTargetId;
        ReplaceComponent(index, component);
    }

    public void RemoveAttackAction() {
        RemoveComponent(GameComponentsLookup.AttackAction);
    }

    /// <summary>
    /// AttackCoolDown holds only a CurrentTime fint. The cooldown length it is measured against, if
    /// any, lives elsewhere, for example in AttackTiming's CoolDown.
    /// </summary>
    public Assets.Scripts.Game.Attack.AttackCoolDownComponent attackCoolDown { get { return (Assets.Scripts.Game.Attack.AttackCoolDownComponent)GetComponent(GameComponentsLookup.AttackCoolDown); } }
    public bool hasAttackCoolDown { get { return HasComponent(GameComponentsLookup.AttackCoolDown); } }

    /// <summary>
    /// Attaches the starting time as passed. AddComponent throws if a cooldown is already present
    /// on this entity.
    /// </summary>
    public void AddAttackCoolDown(DeterministicSimulation.fint newCurrentTime) {
        var index = GameComponentsLookup.AttackCoolDown;
        var component = CreateComponent<Assets.Scripts.Game.Attack.AttackCoolDownComponent>(index);
        component.CurrentTime = newCurrentTime;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each update creates a new instance and raises the replaced event. Code that advances this
    /// time every step therefore also notifies every listener of this slot each step.
    /// </summary>
    public void ReplaceAttackCoolDown(DeterministicSimulation.fint newCurrentTime) {
        var index = GameComponentsLookup.AttackCoolDown;
        var component = CreateComponent<Assets.Scripts.Game.Attack.AttackCoolDownComponent>(index);
        component.CurrentTime = newCurrentTime;
        ReplaceComponent(index, component);
    }

    public void RemoveAttackCoolDown() {
        RemoveComponent(GameComponentsLookup.AttackCoolDown);
    }

    /// <summary>
    /// AttackDelay stores a single fint Value. It sits apart from AttackAction's Delay field, and
    /// nothing here keeps the two in step.
    /// </summary>
    public Game.Attack.AttackDelayComponent attackDelay { get { return (Game.Attack.AttackDelayComponent)GetComponent(GameComponentsLookup.AttackDelay); } }
    public bool hasAttackDelay { get { return HasComponent(GameComponentsLookup.AttackDelay); } }

    /// <summary>
    /// Attaches the delay. Any fint is stored, including zero or negative values, since no check
    /// happens here.
    /// </summary>
    public void AddAttackDelay(DeterministicSimulation.fint newValue) {
        var index = GameComponentsLookup.AttackDelay;
        var component = CreateComponent<Game.Attack.AttackDelayComponent>(index);
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAttackDelay(DeterministicSimulation.fint newValue) {
        var index = GameComponentsLookup.AttackDelay;
        var component = CreateComponent<Game.Attack.AttackDelayComponent>(index);
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAttackDelay() {
        RemoveComponent(GameComponentsLookup.AttackDelay);
    }

    public Game.Fight.AttackReadyComponent attackReady { get { return (Game.Fight.AttackReadyComponent)GetComponent(GameComponentsLookup.AttackReady); } }
    public bool hasAttackReady { get { return HasComponent(GameComponentsLookup.AttackReady); } }

    /// <summary>
    /// Stores the caller's List&lt;GameEntity&gt; and weapon entity by reference, without copying.
    /// Later edits to that list show up through attackReady.Targets, and a null list is stored as
    /// is.
    /// </summary>
    public void AddAttackReady(System.Collections.Generic.List<GameEntity> newTargets, GameEntity newWeapon) {
        var index = GameComponentsLookup.AttackReady;
        var component = CreateComponent<Game.Fight.AttackReadyComponent>(index);
        component.Targets = newTargets;
        component.Weapon = newWeapon;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing swaps in a new component that points at the newly passed list. The old list is not
    /// cleared or reused by this method.
    /// </summary>
    public void ReplaceAttackReady(System.Collections.Generic.List<GameEntity> newTargets, GameEntity newWeapon) {
        var index = GameComponentsLookup.AttackReady;
        var component = CreateComponent<Game.Fight.AttackReadyComponent>(index);
        component.Targets = newTargets;
        component.Weapon = newWeapon;
        ReplaceComponent(index, component);
    }

    public void RemoveAttackReady() {
        RemoveComponent(GameComponentsLookup.AttackReady);
    }

    /// <summary>
    /// AttackTiming pairs two fints, WindUp and CoolDown, in one component, so both are always read
    /// and written together.
    /// </summary>
    public Assets.Scripts.Game.Attack.AttackTimingComponent attackTiming { get { return (Assets.Scripts.Game.Attack.AttackTimingComponent)GetComponent(GameComponentsLookup.AttackTiming); } }
    public bool hasAttackTiming { get { return HasComponent(GameComponentsLookup.AttackTiming); } }

    /// <summary>
    /// Example: AddAttackTiming(w, c) stores WindUp w and CoolDown c. Both parameters are fint, so
    /// reversing them compiles silently, and only the argument order keeps them apart.
    /// </summary>
    public void AddAttackTiming(DeterministicSimulation.fint newWindUp, DeterministicSimulation.fint newCoolDown) {
        var index = GameComponentsLookup.AttackTiming;
        var component = CreateComponent<Assets.Scripts.Game.Attack.AttackTimingComponent>(index);
        component.WindUp = newWindUp;
        component.CoolDown = newCoolDown;
        AddComponent(index, component);
    }

    /// <summary>
    /// Changing either timing value means passing both again. Reading the other from attackTiming
    /// before the call keeps it unchanged.
    /// </summary>
    public void ReplaceAttackTiming(DeterministicSimulation.fint newWindUp, DeterministicSimulation.fint newCoolDown) {
        var index = GameComponentsLookup.AttackTiming;
        var component = CreateComponent<Assets.Scripts.Game.Attack.AttackTimingComponent>(index);
        component.WindUp = newWindUp;
        component.CoolDown = newCoolDown;
        ReplaceComponent(index, component);
    }

    public void RemoveAttackTiming() {
        RemoveComponent(GameComponentsLookup.AttackTiming);
    }

    /// <summary>
    /// AttackType holds a Model.AttackType value. The same type also appears as the Effect of
    /// SelfVisualEffectOnTrigger, but the two slots are independent.
    /// </summary>
    public Game.Attack.AttackTypeComponent attackType { get { return (Game.Attack.AttackTypeComponent)GetComponent(GameComponentsLookup.AttackType); } }
    public bool hasAttackType { get { return HasComponent(GameComponentsLookup.AttackType); } }

    /// <summary>
    /// Attaches the attack type. An enum or struct value is stored directly in the component.
    /// </summary>
    public void AddAttackType(Model.AttackType newType) {
        var index = GameComponentsLookup.AttackType;
        var component = CreateComponent<Game.Attack.AttackTypeComponent>(index);
        component.Type = newType;
        AddComponent(index, component);
    }

    public void ReplaceAttackType(Model.AttackType newType) {
        var index = GameComponentsLookup.AttackType;
        var component = CreateComponent<Game.Attack.AttackTypeComponent>(index);
        component.Type = newType;
        ReplaceComponent(index, component);
    }

    public void RemoveAttackType() {
        RemoveComponent(GameComponentsLookup.AttackType);
    }

    /// <summary>
    /// AttackVelocity and AttackVelocityMultiplier are separate slots. Nothing here multiplies them
    /// together; a reader that needs the product must fetch both and check each has-property.
    /// </summary>
    public Game.Attack.AttackVelocityComponent attackVelocity { get { return (Game.Attack.AttackVelocityComponent)GetComponent(GameComponentsLookup.AttackVelocity); } }
    public bool hasAttackVelocity { get { return HasComponent(GameComponentsLookup.AttackVelocity); } }

    /// <summary>
    /// Stores the velocity fint as passed, with no range check. The base AddComponent throws if a
    /// velocity is already attached.
    /// </summary>
    public void AddAttackVelocity(DeterministicSimulation.fint newValue) {
        var index = GameComponentsLookup.AttackVelocity;
        var component = CreateComponent<Game.Attack.AttackVelocityComponent>(index);
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceAttackVelocity(DeterministicSimulation.fint newValue) {
        var index = GameComponentsLookup.AttackVelocity;
        var component = CreateComponent<Game.Attack.AttackVelocityComponent>(index);
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAttackVelocity() {
        RemoveComponent(GameComponentsLookup.AttackVelocity);
    }

    public Game.Effect.AttackVelocityMultiplierComponent attackVelocityMultiplier { get { return (Game.Effect.AttackVelocityMultiplierComponent)GetComponent(GameComponentsLookup.AttackVelocityMultiplier); } }
    public bool hasAttackVelocityMultiplier { get { return HasComponent(GameComponentsLookup.AttackVelocityMultiplier); } }

    /// <summary>
    /// The multiplier is stored on its own and does not change the AttackVelocity slot. Removing it
    /// later leaves the base velocity untouched.
    /// </summary>
    public void AddAttackVelocityMultiplier(DeterministicSimulation.fint newValue) {
        var index = GameComponentsLookup.AttackVelocityMultiplier;
        var component = CreateComponent<Game.Effect.AttackVelocityMultiplierComponent>(index);
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing the multiplier raises the replaced event, so any code reacting to this slot can
    /// recompute from the new value.
    /// </summary>
    public void ReplaceAttackVelocityMultiplier(DeterministicSimulation.fint newValue) {
        var index = GameComponentsLookup.AttackVelocityMultiplier;
        var component = CreateComponent<Game.Effect.AttackVelocityMultiplierComponent>(index);
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveAttackVelocityMultiplier() {
        RemoveComponent(GameComponentsLookup.AttackVelocityMultiplier);
    }

    /// <summary>
    /// AttackWindUp keeps a CurrentTime fint, just like AttackCoolDown. The two slots are distinct,
    /// so an entity can carry both at once.
    /// </summary>
    public Assets.Scripts.Game.Attack.AttackWindUpComponent attackWindUp { get { return (Assets.Scripts.Game.Attack.AttackWindUpComponent)GetComponent(GameComponentsLookup.AttackWindUp); } }
    public bool hasAttackWindUp { get { return HasComponent(GameComponentsLookup.AttackWindUp); } }

    /// <summary>
    /// Attaches the wind-up's current time. Because CreateComponent may reuse a pooled instance,
    /// CurrentTime is always written before the component is attached.
    /// </summary>
    public void AddAttackWindUp(DeterministicSimulation.fint newCurrentTime) {
        var index = GameComponentsLookup.AttackWindUp;
        var component = CreateComponent<Assets.Scripts.Game.Attack.AttackWindUpComponent>(index);
        component.CurrentTime = newCurrentTime;
        AddComponent(index, component);
    }

    public void ReplaceAttackWindUp(DeterministicSimulation.fint newCurrentTime) {
        var index = GameComponentsLookup.AttackWindUp;
        var component = CreateComponent<Assets.Scripts.Game.Attack.AttackWindUpComponent>(index);
        component.CurrentTime = newCurrentTime;
        ReplaceComponent(index, component);
    }

    public void RemoveAttackWindUp() {
        RemoveComponent(GameComponentsLookup.AttackWindUp);
    }

    /// <summary>
    /// BaseDamage, Damage and DamageMultiplier are three separate slots. Nothing here derives one
    /// from another; any combination happens in the code that reads them.
    /// </summary>
    public Game.Attack.BaseDamageComponent baseDamage { get { return (Game.Attack.BaseDamageComponent)GetComponent(GameComponentsLookup.BaseDamage); } }
    public bool hasBaseDamage { get { return HasComponent(GameComponentsLookup.BaseDamage); } }

    /// <summary>
    /// Stores an int damage value, accepting zero and negatives. AddComponent throws when
    /// BaseDamage is already present.
    /// </summary>
    public void AddBaseDamage(int newValue) {
        var index = GameComponentsLookup.BaseDamage;
        var component = CreateComponent<Game.Attack.BaseDamageComponent>(index);
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceBaseDamage(int newValue) {
        var index = GameComponentsLookup.BaseDamage;
        var component = CreateComponent<Game.Attack.BaseDamageComponent>(index);
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBaseDamage() {
        RemoveComponent(GameComponentsLookup.BaseDamage);
    }

    /// <summary>
    /// BaseIndex holds an int, while UnitBase stores a value of type Game.Base.BaseIndex. These are
    /// different slots and types, and neither method writes the other.
    /// </summary>
    public Game.Base.BaseIndexComponent baseIndex { get { return (Game.Base.BaseIndexComponent)GetComponent(GameComponentsLookup.BaseIndex); } }
    public bool hasBaseIndex { get { return HasComponent(GameComponentsLookup.BaseIndex); } }

    /// <summary>
    /// The argument goes into the component's BaseIndex field unchanged. No bound is applied here.
    /// </summary>
    public void AddBaseIndex(int newBaseIndex) {
        var index = GameComponentsLookup.BaseIndex;
        var component = CreateComponent<Game.Base.BaseIndexComponent>(index);
        component.BaseIndex = newBaseIndex;
        AddComponent(index, component);
    }

    public void ReplaceBaseIndex(int newBaseIndex) {
        var index = GameComponentsLookup.BaseIndex;
        var component = CreateComponent<Game.Base.BaseIndexComponent>(index);
        component.BaseIndex = newBaseIndex;
        ReplaceComponent(index, component);
    }

    public void RemoveBaseIndex() {
        RemoveComponent(GameComponentsLookup.BaseIndex);
    }

    /// <summary>
    /// BaseVelocity, Velocity and VelocityMultiplier each have their own slot. Setting one never
    /// changes the others through these methods.
    /// </summary>
    public Game.Velocity.BaseVelocityComponent baseVelocity { get { return (Game.Velocity.BaseVelocityComponent)GetComponent(GameComponentsLookup.BaseVelocity); } }
    public bool hasBaseVelocity { get { return HasComponent(GameComponentsLookup.BaseVelocity); } }

    /// <summary>
    /// Attaches the base velocity fint as given. The base AddComponent throws if one is already
    /// attached.
    /// </summary>
    public void AddBaseVelocity(DeterministicSimulation.fint newValue) {
        var index = GameComponentsLookup.BaseVelocity;
        var component = CreateComponent<Game.Velocity.BaseVelocityComponent>(index);
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing the base velocity raises the replaced event but leaves the Velocity slot as it
    /// was. Code that keeps Velocity in step must update it separately.
    /// </summary>
    public void ReplaceBaseVelocity(DeterministicSimulation.fint newValue) {
        var index = GameComponentsLookup.BaseVelocity;
        var component = CreateComponent<Game.Velocity.BaseVelocityComponent>(index);
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveBaseVelocity() {
        RemoveComponent(GameComponentsLookup.BaseVelocity);
    }

    /// <summary>
    /// The shared flag instance that isBombPowerUp attaches. It has no fields, so sharing it across
    /// entities carries no per-entity state.
    /// </summary>
    static readonly Game.PowerUp.BombPowerUpComponent bombPowerUpComponent = new Game.PowerUp.BombPowerUpComponent();

    /// <summary>
    /// Setting true adds the flag only when it is absent, and setting false removes it only when
    /// present. This avoids the exceptions AddComponent and RemoveComponent throw on an occupied or
    /// empty slot.
    /// </summary>
    public bool isBombPowerUp {
        get { return HasComponent(GameComponentsLookup.BombPowerUp); }
        set {
            if (value != isBombPowerUp) {
                var index = GameComponentsLookup.BombPowerUp;
                if (value) {
                    AddComponent(index, bombPowerUpComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The one Boost instance that the isBoost setter attaches to each entity it flags.
    /// </summary>
    static readonly Game.Boost.BoostComponent boostComponent = new Game.Boost.BoostComponent();

    /// <summary>
    /// Repeatedly setting isBoost to its current value does nothing and raises no event. Only a
    /// real change adds or removes the component.
    /// </summary>
    public bool isBoost {
        get { return HasComponent(GameComponentsLookup.Boost); }
        set {
            if (value != isBoost) {
                var index = GameComponentsLookup.Boost;
                if (value) {
                    AddComponent(index, boostComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The shared Building flag instance, attached by the isBuilding setter.
    /// </summary>
    static readonly Assets.Scripts.Game.Unit.BuildingComponent buildingComponent = new Assets.Scripts.Game.Unit.BuildingComponent();

    /// <summary>
    /// A pure presence flag, so reading isBuilding costs only a HasComponent check. The change
    /// guard keeps the base add and remove calls from throwing.
    /// </summary>
    public bool isBuilding {
        get { return HasComponent(GameComponentsLookup.Building); }
        set {
            if (value != isBuilding) {
                var index = GameComponentsLookup.Building;
                if (value) {
                    AddComponent(index, buildingComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Category holds a List&lt;string&gt; named Values. The list object is shared with the caller,
    /// so items added to it later appear through category.Values.
    /// </summary>
    public Game.Question.CategoryComponent category { get { return (Game.Question.CategoryComponent)GetComponent(GameComponentsLookup.Category); } }
    public bool hasCategory { get { return HasComponent(GameComponentsLookup.Category); } }

    /// <summary>
    /// Stores the list reference without copying it; a null or empty list is accepted. AddComponent
    /// throws if Category already exists.
    /// </summary>
    public void AddCategory(System.Collections.Generic.List<string> newValues) {
        var index = GameComponentsLookup.Category;
        var component = CreateComponent<Game.Question.CategoryComponent>(index);
        component.Values = newValues;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing points the slot at the new list. The previous list is left as it was, not cleared.
    /// </summary>
    public void ReplaceCategory(System.Collections.Generic.List<string> newValues) {
        var index = GameComponentsLookup.Category;
        var component = CreateComponent<Game.Question.CategoryComponent>(index);
        component.Values = newValues;
        ReplaceComponent(index, component);
    }

    public void RemoveCategory() {
        RemoveComponent(GameComponentsLookup.Category);
    }

    /// <summary>
    /// Charges stores an int count in Value. Nothing here stops it from dropping below zero.
    /// </summary>
    public Game.Effect.Charges.ChargesComponent charges { get { return (Game.Effect.Charges.ChargesComponent)GetComponent(GameComponentsLookup.Charges); } }
    public bool hasCharges { get { return HasComponent(GameComponentsLookup.Charges); } }

    /// <summary>
    /// Attaches the starting count. For example, AddCharges(3) followed by ReplaceCharges(2) leaves
    /// Value 2, and each replacement raises the replaced event.
    /// </summary>
    public void AddCharges(int newValue) {
        var index = GameComponentsLookup.Charges;
        var component = CreateComponent<Game.Effect.Charges.ChargesComponent>(index);
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceCharges(int newValue) {
        var index = GameComponentsLookup.Charges;
        var component = CreateComponent<Game.Effect.Charges.ChargesComponent>(index);
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveCharges() {
        RemoveComponent(GameComponentsLookup.Charges);
    }

    /// <summary>
    /// ChosenWeapon holds a GameEntity reference. Entitas reuses destroyed entities from its pool,
    /// so a stored reference can later point at an entity that carries different components.
    /// </summary>
    public Game.Weapon.ChosenWeaponComponent chosenWeapon { get { return (Game.Weapon.ChosenWeaponComponent)GetComponent(GameComponentsLookup.ChosenWeapon); } }
    public bool hasChosenWeapon { get { return HasComponent(GameComponentsLookup.ChosenWeapon); } }

    /// <summary>
    /// Stores the weapon entity itself. It is not checked against the Weapons list, so any entity,
    /// or null, is accepted.
    /// </summary>
    public void AddChosenWeapon(GameEntity newEntity) {
        var index = GameComponentsLookup.ChosenWeapon;
        var component = CreateComponent<Game.Weapon.ChosenWeaponComponent>(index);
        component.Entity = newEntity;
        AddComponent(index, component);
    }

    public void ReplaceChosenWeapon(GameEntity newEntity) {
        var index = GameComponentsLookup.ChosenWeapon;
        var component = CreateComponent<Game.Weapon.ChosenWeaponComponent>(index);
        component.Entity = newEntity;
        ReplaceComponent(index, component);
    }

    public void RemoveChosenWeapon() {
        RemoveComponent(GameComponentsLookup.ChosenWeapon);
    }

    /// <summary>
    /// Cooldown and Period both store a single fint Value and are separate slots. An entity may
    /// carry either or both.
    /// </summary>
    public Game.Cooldown.CooldownComponent cooldown { get { return (Game.Cooldown.CooldownComponent)GetComponent(GameComponentsLookup.Cooldown); } }
    public bool hasCooldown { get { return HasComponent(GameComponentsLookup.Cooldown); } }

    /// <summary>
    /// Attaches the cooldown value as passed. AddComponent throws if one is already attached.
    /// </summary>
    public void AddCooldown(DeterministicSimulation.fint newValue) {
        var index = GameComponentsLookup.Cooldown;
        var component = CreateComponent<Game.Cooldown.CooldownComponent>(index);
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Every replacement raises the replaced event. Code that counts this value down each step
    /// therefore notifies listeners of this slot each step.
    /// </summary>
    public void ReplaceCooldown(DeterministicSimulation.fint newValue) {
        var index = GameComponentsLookup.Cooldown;
        var component = CreateComponent<Game.Cooldown.CooldownComponent>(index);
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveCooldown() {
        RemoveComponent(GameComponentsLookup.Cooldown);
    }

    /// <summary>
    /// The shared Correct flag instance attached by isCorrect.
    /// </summary>
    static readonly Game.Question.CorrectComponent correctComponent = new Game.Question.CorrectComponent();

    /// <summary>
    /// The setter adds or removes the flag only on an actual change, so toggling to the current
    /// value is a no-op with no event.
    /// </summary>
    public bool isCorrect {
        get { return HasComponent(GameComponentsLookup.Correct); }
        set {
            if (value != isCorrect) {
                var index = GameComponentsLookup.Correct;
                if (value) {
                    AddComponent(index, correctComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The shared CurrentEnemy flag instance. Because the instance is shared, no data can be stored
    /// on it per entity.
    /// </summary>
    static readonly Assets.Scripts.Game.Enemy.CurrentEnemyComponent currentEnemyComponent = new Assets.Scripts.Game.Enemy.CurrentEnemyComponent();

    /// <summary>
    /// The flag is per entity: nothing here clears CurrentEnemy on other entities when one is set.
    /// If only one entity should hold it, that must be kept by the caller.
    /// </summary>
    public bool isCurrentEnemy {
        get { return HasComponent(GameComponentsLookup.CurrentEnemy); }
        set {
            if (value != isCurrentEnemy) {
                var index = GameComponentsLookup.CurrentEnemy;
                if (value) {
                    AddComponent(index, currentEnemyComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// CurrentQuestion keeps a single category string. It is unrelated to the Category component's
    /// list, though both hold strings of the same kind.
    /// </summary>
    public Game.Question.CurrentQuestionComponent currentQuestion { get { return (Game.Question.CurrentQuestionComponent)GetComponent(GameComponentsLookup.CurrentQuestion); } }
    public bool hasCurrentQuestion { get { return HasComponent(GameComponentsLookup.CurrentQuestion); } }

    /// <summary>
    /// Attaches the category text as given; null is accepted. AddComponent throws if a current
    /// question is already present.
    /// </summary>
    public void AddCurrentQuestion(string newCategory) {
        var index = GameComponentsLookup.CurrentQuestion;
        var component = CreateComponent<Game.Question.CurrentQuestionComponent>(index);
        component.Category = newCategory;
        AddComponent(index, component);
    }

    public void ReplaceCurrentQuestion(string newCategory) {
        var index = GameComponentsLookup.CurrentQuestion;
        var component = CreateComponent<Game.Question.CurrentQuestionComponent>(index);
        component.Category = newCategory;
        ReplaceComponent(index, component);
    }

    public void RemoveCurrentQuestion() {
        RemoveComponent(GameComponentsLookup.CurrentQuestion);
    }

    /// <summary>
    /// The shared Damageable flag instance attached by isDamageable.
    /// </summary>
    static readonly Assets.Scripts.Game.Health.DamageableComponent damageableComponent = new Assets.Scripts.Game.Health.DamageableComponent();

    /// <summary>
    /// Adding or removing happens only when the requested value differs from HasComponent. This
    /// avoids double-add and missing-remove exceptions from the base class.
    /// </summary>
    public bool isDamageable {
        get { return HasComponent(GameComponentsLookup.Damageable); }
        set {
            if (value != isDamageable) {
                var index = GameComponentsLookup.Damageable;
                if (value) {
                    AddComponent(index, damageableComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    public Assets.Scripts.Game.Attack.DamageActionComponent damageAction { get { return (Assets.Scripts.Game.Attack.DamageActionComponent)GetComponent(GameComponentsLookup.DamageAction); } }
    public bool hasDamageAction { get { return HasComponent(GameComponentsLookup.DamageAction); } }

    /// <summary>
    /// Records an int damage and the victim GameEntity. The victim reference is stored as is; the
    /// damage value is not applied to its health here.
    /// </summary>
    public void AddDamageAction(int newDamage, GameEntity newVictim) {
        var index = GameComponentsLookup.DamageAction;
        var component = CreateComponent<Assets.Scripts.Game.Attack.DamageActionComponent>(index);
        component.Damage = newDamage;
        component.Victim = newVictim;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing overwrites both damage and victim at once. Passing the current victim keeps the
    /// target while the amount changes.
    /// </summary>
    public void ReplaceDamageAction(int newDamage, GameEntity newVictim) {
        var index = GameComponentsLookup.DamageAction;
        var component = CreateComponent<Assets.Scripts.Game.Attack.DamageActionComponent>(index);
        component.Damage = newDamage;
        component.Victim = newVictim;
        ReplaceComponent(index, component);
    }

    public void RemoveDamageAction() {
        RemoveComponent(GameComponentsLookup.DamageAction);
    }

    public Assets.Scripts.Game.Attack.DamageAllUnitsComponent damageAllUnits { get { return (Assets.Scripts.Game.Attack.DamageAllUnitsComponent)GetComponent(GameComponentsLookup.DamageAllUnits); } }
    public bool hasDamageAllUnits { get { return HasComponent(GameComponentsLookup.DamageAllUnits); } }

    /// <summary>
    /// Stores damage, lane and affected unit type. Unlike AreaDamage there is no position or
    /// radius, only a lane number and a type.
    /// </summary>
    public void AddDamageAllUnits(int newDamage, int newLane, Assets.Scripts.Domain.Model.UnitTargetType newAffectedUnitType) {
        var index = GameComponentsLookup.DamageAllUnits;
        var component = CreateComponent<Assets.Scripts.Game.Attack.DamageAllUnitsComponent>(index);
        component.Damage = newDamage;
        component.Lane = newLane;
        component.AffectedUnitType = newAffectedUnitType;
        AddComponent(index, component);
    }

    /// <summary>
    /// The first two parameters are both int, so passing lane and damage in the wrong order
    /// compiles. Only the order keeps Damage before Lane.
    /// </summary>
    public void ReplaceDamageAllUnits(int newDamage, int newLane, Assets.Scripts.Domain.Model.UnitTargetType newAffectedUnitType) {
        var index = GameComponentsLookup.DamageAllUnits;
        var component = CreateComponent<Assets.Scripts.Game.Attack.DamageAllUnitsComponent>(index);
        component.Damage = newDamage;
        component.Lane = newLane;
        component.AffectedUnitType = newAffectedUnitType;
        ReplaceComponent(index, component);
    }

    public void RemoveDamageAllUnits() {
        RemoveComponent(GameComponentsLookup.DamageAllUnits);
    }

    /// <summary>
    /// Damage stores one int Value, separate from BaseDamage and from DamageAction's Damage field.
    /// </summary>
    public Game.Attack.DamageComponent damage { get { return (Game.Attack.DamageComponent)GetComponent(GameComponentsLookup.Damage); } }
    public bool hasDamage { get { return HasComponent(GameComponentsLookup.Damage); } }

    /// <summary>
    /// Attaches the damage value; zero and negative values are accepted. AddComponent throws if
    /// Damage is already present.
    /// </summary>
    public void AddDamage(int newValue) {
        var index = GameComponentsLookup.Damage;
        var component = CreateComponent<Game.Attack.DamageComponent>(index);
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceDamage(int newValue) {
        var index = GameComponentsLookup.Damage;
        var component = CreateComponent<Game.Attack.DamageComponent>(index);
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveDamage() {
        RemoveComponent(GameComponentsLookup.Damage);
    }

    /// <summary>
    /// The shared Damaged flag instance attached by isDamaged.
    /// </summary>
    static readonly Game.Attack.DamagedComponent damagedComponent = new Game.Attack.DamagedComponent();

    /// <summary>
    /// The flag carries no amount, only presence. The guarded setter means setting it true twice
    /// adds it once and raises a single added event.
    /// </summary>
    public bool isDamaged {
        get { return HasComponent(GameComponentsLookup.Damaged); }
        set {
            if (value != isDamaged) {
                var index = GameComponentsLookup.Damaged;
                if (value) {
                    AddComponent(index, damagedComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

	/// <summary>
	/// DamageFeedback uses plain floats for time and a UnityEngine.Color, so it holds view-side
	/// data rather than fint values.
	/// </summary>
	public Game.View.DamageFeedbackComponent damageFeedback { get { return (Game.View.DamageFeedbackComponent)GetComponent(GameComponentsLookup.DamageFeedback); } }
    public bool hasDamageFeedback { get { return HasComponent(GameComponentsLookup.DamageFeedback); } }

    /// <summary>
    /// Example: AddDamageFeedback(c, 0f, 0.5f) starts with ElapsedTime 0 of a 0.5 TotalTime. Color
    /// is a struct, so the component keeps its own copy of c.
    /// </summary>
    public void AddDamageFeedback(UnityEngine.Color newFeedbackColor, float newElapsedTime, float newTotalTime) {
        var index = GameComponentsLookup.DamageFeedback;
        var component = CreateComponent<Game.View.DamageFeedbackComponent>(index);
        component.FeedbackColor = newFeedbackColor;
        component.ElapsedTime = newElapsedTime;
        component.TotalTime = newTotalTime;
        AddComponent(index, component);
    }

    /// <summary>
    /// Advancing ElapsedTime through this method raises the replaced event each call. The color and
    /// the total have to be passed again every time.
    /// </summary>
    public void ReplaceDamageFeedback(UnityEngine.Color newFeedbackColor, float newElapsedTime, float newTotalTime) {
        var index = GameComponentsLookup.DamageFeedback;
        var component = CreateComponent<Game.View.DamageFeedbackComponent>(index);
        component.FeedbackColor = newFeedbackColor;
        component.ElapsedTime = newElapsedTime;
        component.TotalTime = newTotalTime;
        ReplaceComponent(index, component);
    }

    public void RemoveDamageFeedback() {
        RemoveComponent(GameComponentsLookup.DamageFeedback);
    }

    /// <summary>
    /// DamageMultiplier stores a fint Value in its own slot. It is not applied to Damage or
    /// BaseDamage by these methods.
    /// </summary>
    public Game.Effect.DamageMultiplierComponent damageMultiplier { get { return (Game.Effect.DamageMultiplierComponent)GetComponent(GameComponentsLookup.DamageMultiplier); } }
    public bool hasDamageMultiplier { get { return HasComponent(GameComponentsLookup.DamageMultiplier); } }

    /// <summary>
    /// Attaches the multiplier as passed; zero and negative values are stored unchanged.
    /// </summary>
    public void AddDamageMultiplier(DeterministicSimulation.fint newValue) {
        var index = GameComponentsLookup.DamageMultiplier;
        var component = CreateComponent<Game.Effect.DamageMultiplierComponent>(index);
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceDamageMultiplier(DeterministicSimulation.fint newValue) {
        var index = GameComponentsLookup.DamageMultiplier;
        var component = CreateComponent<Game.Effect.DamageMultiplierComponent>(index);
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveDamageMultiplier() {
        RemoveComponent(GameComponentsLookup.DamageMultiplier);
    }

    /// <summary>
    /// Deck holds an IUnitProviderStrategy reference, not a copy. The strategy object is shared
    /// with whoever passed it in.
    /// </summary>
    public Assets.Scripts.Game.Deck.DeckComponent deck { get { return (Assets.Scripts.Game.Deck.DeckComponent)GetComponent(GameComponentsLookup.Deck); } }
    public bool hasDeck { get { return HasComponent(GameComponentsLookup.Deck); } }

    /// <summary>
    /// Attaches the provider strategy. A null strategy is stored without complaint, and
    /// AddComponent throws if the entity already has a Deck.
    /// </summary>
    public void AddDeck(Domain.Model.IUnitProviderStrategy newUnitProviderStrategy) {
        var index = GameComponentsLookup.Deck;
        var component = CreateComponent<Assets.Scripts.Game.Deck.DeckComponent>(index);
        component.UnitProviderStrategy = newUnitProviderStrategy;
        AddComponent(index, component);
    }

    public void ReplaceDeck(Domain.Model.IUnitProviderStrategy newUnitProviderStrategy) {
        var index = GameComponentsLookup.Deck;
        var component = CreateComponent<Assets.Scripts.Game.Deck.DeckComponent>(index);
        component.UnitProviderStrategy = newUnitProviderStrategy;
        ReplaceComponent(index, component);
    }

    public void RemoveDeck() {
        RemoveComponent(GameComponentsLookup.Deck);
    }

    /// <summary>
    /// DelayedAction pairs a fint Delay with a DelayedAction object. Both are stored together, so
    /// replacing one means passing the other again too.
    /// </summary>
    public Assets.Scripts.Game.Time.DelayedActionComponent delayedAction { get { return (Assets.Scripts.Game.Time.DelayedActionComponent)GetComponent(GameComponentsLookup.DelayedAction); } }
    public bool hasDelayedAction { get { return HasComponent(GameComponentsLookup.DelayedAction); } }

    /// <summary>
    /// Stores the delay and action reference as given. Nothing here runs the action or counts the
    /// delay down.
    /// </summary>
    public void AddDelayedAction(DeterministicSimulation.fint newDelay, Assets.Scripts.Game.Time.DelayedAction newAction) {
        var index = GameComponentsLookup.DelayedAction;
        var component = CreateComponent<Assets.Scripts.Game.Time.DelayedActionComponent>(index);
        component.Delay = newDelay;
        component.Action = newAction;
        AddComponent(index, component);
    }

    public void ReplaceDelayedAction(DeterministicSimulation.fint newDelay, Assets.Scripts.Game.Time.DelayedAction newAction) {
        var index = GameComponentsLookup.DelayedAction;
        var component = CreateComponent<Assets.Scripts.Game.Time.DelayedActionComponent>(index);
        component.Delay = newDelay;
        component.Action = newAction;
        ReplaceComponent(index, component);
    }

    public void RemoveDelayedAction() {
        RemoveComponent(GameComponentsLookup.DelayedAction);
    }

    /// <summary>
    /// The shared Destroying flag instance attached by isDestroying.
    /// </summary>
    static readonly Game.Destroy.DestroyingComponent destroyingComponent = new Game.Destroy.DestroyingComponent();

    /// <summary>
    /// Only a real change calls the base add or remove. Setting isDestroying true a second time
    /// raises no second added event.
    /// </summary>
    public bool isDestroying {
        get { return HasComponent(GameComponentsLookup.Destroying); }
        set {
            if (value != isDestroying) {
                var index = GameComponentsLookup.Destroying;
                if (value) {
                    AddComponent(index, destroyingComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The shared Disabled flag instance attached by isDisabled.
    /// </summary>
    static readonly Game.PowerUp.DisabledComponent disabledComponent = new Game.PowerUp.DisabledComponent();

    /// <summary>
    /// Presence is the whole state. Clearing the flag removes the component, and a later true adds
    /// the same shared instance again.
    /// </summary>
    public bool isDisabled {
        get { return HasComponent(GameComponentsLookup.Disabled); }
        set {
            if (value != isDisabled) {
                var index = GameComponentsLookup.Disabled;
                if (value) {
                    AddComponent(index, disabledComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The shared Dome flag instance attached by isDome.
    /// </summary>
    static readonly Game.Dome.DomeComponent domeComponent = new Game.Dome.DomeComponent();

    /// <summary>
    /// The change guard keeps AddComponent from throwing on an already flagged entity and
    /// RemoveComponent from throwing on an unflagged one.
    /// </summary>
    public bool isDome {
        get { return HasComponent(GameComponentsLookup.Dome); }
        set {
            if (value != isDome) {
                var index = GameComponentsLookup.Dome;
                if (value) {
                    AddComponent(index, domeComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// DomeView stores an IDomeView reference. It has its own slot apart from the Dome flag, so an
    /// entity may have one without the other.
    /// </summary>
    public Game.Dome.DomeViewComponent domeView { get { return (Game.Dome.DomeViewComponent)GetComponent(GameComponentsLookup.DomeView); } }
    public bool hasDomeView { get { return HasComponent(GameComponentsLookup.DomeView); } }

    /// <summary>
    /// Attaches the view reference as passed; null is accepted. AddComponent throws if a DomeView
    /// already exists.
    /// </summary>
    public void AddDomeView(Game.Dome.IDomeView newView) {
        var index = GameComponentsLookup.DomeView;
        var component = CreateComponent<Game.Dome.DomeViewComponent>(index);
        component.View = newView;
        AddComponent(index, component);
    }

    public void ReplaceDomeView(Game.Dome.IDomeView newView) {
        var index = GameComponentsLookup.DomeView;
        var component = CreateComponent<Game.Dome.DomeViewComponent>(index);
        component.View = newView;
        ReplaceComponent(index, component);
    }

    public void RemoveDomeView() {
        RemoveComponent(GameComponentsLookup.DomeView);
    }

    /// <summary>
    /// The shared Dying flag instance attached by isDying.
    /// </summary>
    static readonly Game.Health.DyingComponent dyingComponent = new Game.Health.DyingComponent();

    /// <summary>
    /// Setting isDying true when it is already true does nothing, so reactive code sees only the
    /// first transition.
    /// </summary>
    public bool isDying {
        get { return HasComponent(GameComponentsLookup.Dying); }
        set {
            if (value != isDying) {
                var index = GameComponentsLookup.Dying;
                if (value) {
                    AddComponent(index, dyingComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The shared Enemy flag instance attached by isEnemy.
    /// </summary>
    static readonly Assets.Scripts.Game.Enemy.EnemyComponent enemyComponent = new Assets.Scripts.Game.Enemy.EnemyComponent();

    /// <summary>
    /// The guard compares against HasComponent before acting, which keeps the add and remove calls
    /// from throwing on repeats.
    /// </summary>
    public bool isEnemy {
        get { return HasComponent(GameComponentsLookup.Enemy); }
        set {
            if (value != isEnemy) {
                var index = GameComponentsLookup.Enemy;
                if (value) {
                    AddComponent(index, enemyComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// EnemyCounter stores a concrete EnemyCounterView reference, not an interface. The view object
    /// stays shared with its other holders.
    /// </summary>
    public Assets.Scripts.Game.Enemy.EnemyCounterComponent enemyCounter { get { return (Assets.Scripts.Game.Enemy.EnemyCounterComponent)GetComponent(GameComponentsLookup.EnemyCounter); } }
    public bool hasEnemyCounter { get { return HasComponent(GameComponentsLookup.EnemyCounter); } }

    /// <summary>
    /// Attaches the view. AddComponent throws when an EnemyCounter is already present; use
    /// ReplaceEnemyCounter to switch views.
    /// </summary>
    public void AddEnemyCounter(Assets.Scripts.Game.Enemy.EnemyCounterView newView) {
        var index = GameComponentsLookup.EnemyCounter;
        var component = CreateComponent<Assets.Scripts.Game.Enemy.EnemyCounterComponent>(index);
        component.View = newView;
        AddComponent(index, component);
    }

    public void ReplaceEnemyCounter(Assets.Scripts.Game.Enemy.EnemyCounterView newView) {
        var index = GameComponentsLookup.EnemyCounter;
        var component = CreateComponent<Assets.Scripts.Game.Enemy.EnemyCounterComponent>(index);
        component.View = newView;
        ReplaceComponent(index, component);
    }

    public void RemoveEnemyCounter() {
        RemoveComponent(GameComponentsLookup.EnemyCounter);
    }

    /// <summary>
    /// EnemyHealthBar stores an EnemyHealthBarView reference. It is separate from the HealthBar
    /// component, which holds an IHealthBarView and a name.
    /// </summary>
    public Game.HealthBar.EnemyHealthBarComponent enemyHealthBar { get { return (Game.HealthBar.EnemyHealthBarComponent)GetComponent(GameComponentsLookup.EnemyHealthBar); } }
    public bool hasEnemyHealthBar { get { return HasComponent(GameComponentsLookup.EnemyHealthBar); } }

    /// <summary>
    /// Attaches the enemy health bar view as given; null is stored without a check.
    /// </summary>
    public void AddEnemyHealthBar(Game.HealthBar.EnemyHealthBarView newView) {
        var index = GameComponentsLookup.EnemyHealthBar;
        var component = CreateComponent<Game.HealthBar.EnemyHealthBarComponent>(index);
        component.View = newView;
        AddComponent(index, component);
    }

    public void ReplaceEnemyHealthBar(Game.HealthBar.EnemyHealthBarView newView) {
        var index = GameComponentsLookup.EnemyHealthBar;
        var component = CreateComponent<Game.HealthBar.EnemyHealthBarComponent>(index);
        component.View = newView;
        ReplaceComponent(index, component);
    }

    public void RemoveEnemyHealthBar() {
        RemoveComponent(GameComponentsLookup.EnemyHealthBar);
    }

    /// <summary>
    /// EntitiesInRange holds a List&lt;GameEntity&gt; by reference. Changes made to that list after
    /// the call show through entitiesInRange.Entities without any event.
    /// </summary>
    public Game.Range.EntitiesInRangeComponent entitiesInRange { get { return (Game.Range.EntitiesInRangeComponent)GetComponent(GameComponentsLookup.EntitiesInRange); } }
    public bool hasEntitiesInRange { get { return HasComponent(GameComponentsLookup.EntitiesInRange); } }

    /// <summary>
    /// Stores the caller's list without copying; an empty list is a valid value. AddComponent
    /// throws if the slot is occupied.
    /// </summary>
    public void AddEntitiesInRange(System.Collections.Generic.List<GameEntity> newEntities) {
        var index = GameComponentsLookup.EntitiesInRange;
        var component = CreateComponent<Game.Range.EntitiesInRangeComponent>(index);
        component.Entities = newEntities;
        AddComponent(index, component);
    }

    /// <summary>
    /// Passing a new list swaps the reference and raises the replaced event. Passing the same list
    /// object again still raises it, because ReplaceComponent does not compare field values.
    /// </summary>
    public void ReplaceEntitiesInRange(System.Collections.Generic.List<GameEntity> newEntities) {
        var index = GameComponentsLookup.EntitiesInRange;
        var component = CreateComponent<Game.Range.EntitiesInRangeComponent>(index);
        component.Entities = newEntities;
        ReplaceComponent(index, component);
    }

    public void RemoveEntitiesInRange() {
        RemoveComponent(GameComponentsLookup.EntitiesInRange);
    }

    /// <summary>
    /// The shared ExtendQuestionTimePowerUp flag instance attached by its property.
    /// </summary>
    static readonly Game.PowerUp.ExtendQuestionTimePowerUpComponent extendQuestionTimePowerUpComponent = new Game.PowerUp.ExtendQuestionTimePowerUpComponent();

    /// <summary>
    /// Acts only on a real change, so repeated true or false assignments neither throw nor raise
    /// duplicate events.
    /// </summary>
    public bool isExtendQuestionTimePowerUp {
        get { return HasComponent(GameComponentsLookup.ExtendQuestionTimePowerUp); }
        set {
            if (value != isExtendQuestionTimePowerUp) {
                var index = GameComponentsLookup.ExtendQuestionTimePowerUp;
                if (value) {
                    AddComponent(index, extendQuestionTimePowerUpComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// ExtraQuestions keeps two ints, CoinCost and ExtraQuestions. Neither is range-checked here.
    /// </summary>
    public Game.Question.ExtraQuestionsComponent extraQuestions { get { return (Game.Question.ExtraQuestionsComponent)GetComponent(GameComponentsLookup.ExtraQuestions); } }
    public bool hasExtraQuestions { get { return HasComponent(GameComponentsLookup.ExtraQuestions); } }

    /// <summary>
    /// Both parameters are int, so ExtraQuestions(5, 2) and (2, 5) both compile. The first argument
    /// always goes into CoinCost, the second into ExtraQuestions.
    /// </summary>
    public void AddExtraQuestions(int newCoinCost, int newExtraQuestions) {
        var index = GameComponentsLookup.ExtraQuestions;
        var component = CreateComponent<Game.Question.ExtraQuestionsComponent>(index);
        component.CoinCost = newCoinCost;
        component.ExtraQuestions = newExtraQuestions;
        AddComponent(index, component);
    }

    public void ReplaceExtraQuestions(int newCoinCost, int newExtraQuestions) {
        var index = GameComponentsLookup.ExtraQuestions;
        var component = CreateComponent<Game.Question.ExtraQuestionsComponent>(index);
        component.CoinCost = newCoinCost;
        component.ExtraQuestions = newExtraQuestions;
        ReplaceComponent(index, component);
    }

    public void RemoveExtraQuestions() {
        RemoveComponent(GameComponentsLookup.ExtraQuestions);
    }

    /// <summary>
    /// The shared Flying flag instance attached by isFlying.
    /// </summary>
    static readonly Assets.Scripts.Game.Unit.FlyingComponent flyingComponent = new Assets.Scripts.Game.Unit.FlyingComponent();

    /// <summary>
    /// Adds or removes the flag only when isFlying actually changes, which keeps the base class
    /// from throwing.
    /// </summary>
    public bool isFlying {
        get { return HasComponent(GameComponentsLookup.Flying); }
        set {
            if (value != isFlying) {
                var index = GameComponentsLookup.Flying;
                if (value) {
                    AddComponent(index, flyingComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// FreezeEffect stores a fint Duration. It is kept apart from FrozenTime, which lives in
    /// another slot with its own Value.
    /// </summary>
    public Game.Effect.FreezeEffectComponent freezeEffect { get { return (Game.Effect.FreezeEffectComponent)GetComponent(GameComponentsLookup.FreezeEffect); } }
    public bool hasFreezeEffect { get { return HasComponent(GameComponentsLookup.FreezeEffect); } }

    /// <summary>
    /// Attaches the duration as passed. Zero or negative durations are stored unchanged.
    /// </summary>
    public void AddFreezeEffect(DeterministicSimulation.fint newDuration) {
        var index = GameComponentsLookup.FreezeEffect;
        var component = CreateComponent<Game.Effect.FreezeEffectComponent>(index);
        component.Duration = newDuration;
        AddComponent(index, component);
    }

    public void ReplaceFreezeEffect(DeterministicSimulation.fint newDuration) {
        var index = GameComponentsLookup.FreezeEffect;
        var component = CreateComponent<Game.Effect.FreezeEffectComponent>(index);
        component.Duration = newDuration;
        ReplaceComponent(index, component);
    }

    public void RemoveFreezeEffect() {
        RemoveComponent(GameComponentsLookup.FreezeEffect);
    }

    /// <summary>
    /// FrozenTime holds a single fint Value. Nothing here links it to FreezeEffect's Duration.
    /// </summary>
    public Game.Question.FrozenTimeComponent frozenTime { get { return (Game.Question.FrozenTimeComponent)GetComponent(GameComponentsLookup.FrozenTime); } }
    public bool hasFrozenTime { get { return HasComponent(GameComponentsLookup.FrozenTime); } }

    /// <summary>
    /// Attaches the frozen time. AddComponent throws if FrozenTime is already present.
    /// </summary>
    public void AddFrozenTime(DeterministicSimulation.fint newValue) {
        var index = GameComponentsLookup.FrozenTime;
        var component = CreateComponent<Game.Question.FrozenTimeComponent>(index);
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceFrozenTime(DeterministicSimulation.fint newValue) {
        var index = GameComponentsLookup.FrozenTime;
        var component = CreateComponent<Game.Question.FrozenTimeComponent>(index);
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveFrozenTime() {
        RemoveComponent(GameComponentsLookup.FrozenTime);
    }

    /// <summary>
    /// Health pairs the current Value with MaxHealth in one component, so both are always written
    /// together.
    /// </summary>
    public Assets.Scripts.Game.Health.HealthComponent health { get { return (Assets.Scripts.Game.Health.HealthComponent)GetComponent(GameComponentsLookup.Health); } }
    public bool hasHealth { get { return HasComponent(GameComponentsLookup.Health); } }

    /// <summary>
    /// Example: AddHealth(70, 100) stores Value 70 and MaxHealth 100. Nothing clamps Value to
    /// MaxHealth or to zero, so AddHealth(120, 100) or a negative value is kept as passed.
    /// </summary>
    public void AddHealth(int newValue, int newMaxHealth) {
        var index = GameComponentsLookup.Health;
        var component = CreateComponent<Assets.Scripts.Game.Health.HealthComponent>(index);
        component.Value = newValue;
        component.MaxHealth = newMaxHealth;
        AddComponent(index, component);
    }

    /// <summary>
    /// To change only the current value, pass health.MaxHealth back as the second argument. Each
    /// call builds a new component and raises the replaced event.
    /// </summary>
    public void ReplaceHealth(int newValue, int newMaxHealth) {
        var index = GameComponentsLookup.Health;
        var component = CreateComponent<Assets.Scripts.Game.Health.HealthComponent>(index);
        component.Value = newValue;
        component.MaxHealth = newMaxHealth;
        ReplaceComponent(index, component);
    }

    public void RemoveHealth() {
        RemoveComponent(GameComponentsLookup.Health);
    }

    /// <summary>
    /// HealthBar stores an IHealthBarView reference together with a string Name. Both are set
    /// together by each Add or Replace call.
    /// </summary>
    public Game.HealthBar.HealthBarComponent healthBar { get { return (Game.HealthBar.HealthBarComponent)GetComponent(GameComponentsLookup.HealthBar); } }
    public bool hasHealthBar { get { return HasComponent(GameComponentsLookup.HealthBar); } }

    /// <summary>
    /// Attaches the view and name; either may be null. AddComponent throws if a HealthBar already
    /// exists.
    /// </summary>
    public void AddHealthBar(Assets.Scripts.Ui.Widgets.IHealthBarView newHealthBarView, string newName) {
        var index = GameComponentsLookup.HealthBar;
        var component = CreateComponent<Game.HealthBar.HealthBarComponent>(index);
        component.HealthBarView = newHealthBarView;
        component.Name = newName;
        AddComponent(index, component);
    }

    public void ReplaceHealthBar(Assets.Scripts.Ui.Widgets.IHealthBarView newHealthBarView, string newName) {
        var index = GameComponentsLookup.HealthBar;
        var component = CreateComponent<Game.HealthBar.HealthBarComponent>(index);
        component.HealthBarView = newHealthBarView;
        component.Name = newName;
        ReplaceComponent(index, component);
    }

    public void RemoveHealthBar() {
        RemoveComponent(GameComponentsLookup.HealthBar);
    }

    /// <summary>
    /// The shared Hero flag instance attached by isHero.
    /// </summary>
    static readonly Game.Hero.HeroComponent heroComponent = new Game.Hero.HeroComponent();

    /// <summary>
    /// The setter compares with HasComponent first, so only real changes reach AddComponent or
    /// RemoveComponent.
    /// </summary>
    public bool isHero {
        get { return HasComponent(GameComponentsLookup.Hero); }
        set {
            if (value != isHero) {
                var index = GameComponentsLookup.Hero;
                if (value) {
                    AddComponent(index, heroComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// HeroAnimationParameters stores two independent bools. Nothing here stops both IsHappy and
    /// IsAngry from being true at once.
    /// </summary>
    public Game.Hero.HeroAnimationParametersComponent heroAnimationParameters { get { return (Game.Hero.HeroAnimationParametersComponent)GetComponent(GameComponentsLookup.HeroAnimationParameters); } }
    public bool hasHeroAnimationParameters { get { return HasComponent(GameComponentsLookup.HeroAnimationParameters); } }

    /// <summary>
    /// Example: AddHeroAnimationParameters(true, false) sets IsHappy true and IsAngry false. Both
    /// being bool, swapping the arguments compiles silently.
    /// </summary>
    public void AddHeroAnimationParameters(bool newIsHappy, bool newIsAngry) {
        var index = GameComponentsLookup.HeroAnimationParameters;
        var component = CreateComponent<Game.Hero.HeroAnimationParametersComponent>(index);
        component.IsHappy = newIsHappy;
        component.IsAngry = newIsAngry;
        AddComponent(index, component);
    }

    public void ReplaceHeroAnimationParameters(bool newIsHappy, bool newIsAngry) {
        var index = GameComponentsLookup.HeroAnimationParameters;
        var component = CreateComponent<Game.Hero.HeroAnimationParametersComponent>(index);
        component.IsHappy = newIsHappy;
        component.IsAngry = newIsAngry;
        ReplaceComponent(index, component);
    }

    public void RemoveHeroAnimationParameters() {
        RemoveComponent(GameComponentsLookup.HeroAnimationParameters);
    }

    /// <summary>
    /// Id stores a long. Owner and Parent also hold long Id fields, which is how other entities can
    /// be referred to by number rather than by GameEntity reference.
    /// </summary>
    public Game.Id.IdComponent id { get { return (Game.Id.IdComponent)GetComponent(GameComponentsLookup.Id); } }
    public bool hasId { get { return HasComponent(GameComponentsLookup.Id); } }

    /// <summary>
    /// Attaches the id as given. Nothing here checks that it is unique among entities, and
    /// AddComponent throws if this entity already has an Id.
    /// </summary>
    public void AddId(long newId) {
        var index = GameComponentsLookup.Id;
        var component = CreateComponent<Game.Id.IdComponent>(index);
        component.Id = newId;
        AddComponent(index, component);
    }

    public void ReplaceId(long newId) {
        var index = GameComponentsLookup.Id;
        var component = CreateComponent<Game.Id.IdComponent>(index);
        component.Id = newId;
        ReplaceComponent(index, component);
    }

    public void RemoveId() {
        RemoveComponent(GameComponentsLookup.Id);
    }

    /// <summary>
    /// The shared IgnoreMatchFinish flag instance. Unlike the other flags, its property uses a
    /// should prefix rather than is.
    /// </summary>
    static readonly Game.Sound.IgnoreMatchFinishComponent ignoreMatchFinishComponent = new Game.Sound.IgnoreMatchFinishComponent();

    /// <summary>
    /// Same guarded pattern as the is-flags: only a change from the current state adds or removes
    /// the component.
    /// </summary>
    public bool shouldIgnoreMatchFinish {
        get { return HasComponent(GameComponentsLookup.IgnoreMatchFinish); }
        set {
            if (value != shouldIgnoreMatchFinish) {
                var index = GameComponentsLookup.IgnoreMatchFinish;
                if (value) {
                    AddComponent(index, ignoreMatchFinishComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// LoadedLevel stores a level number, a string array of boss codes and an int count of
    /// available questions. The array is kept by reference, so later edits to it show through.
    /// </summary>
    public Game.Level.LoadedLevelComponent loadedLevel { get { return (Game.Level.LoadedLevelComponent)GetComponent(GameComponentsLookup.LoadedLevel); } }
    public bool hasLoadedLevel { get { return HasComponent(GameComponentsLookup.LoadedLevel); } }

    /// <summary>
    /// Sets all three fields before attaching. A null or empty boss code array is stored as passed.
    /// </summary>
    public void AddLoadedLevel(int newNumber, string[] newBossCodes, int newAvailableQuestions) {
        var index = GameComponentsLookup.LoadedLevel;
        var component = CreateComponent<Game.Level.LoadedLevelComponent>(index);
        component.Number = newNumber;
        component.BossCodes = newBossCodes;
        component.AvailableQuestions = newAvailableQuestions;
        AddComponent(index, component);
    }

    public void ReplaceLoadedLevel(int newNumber, string[] newBossCodes, int newAvailableQuestions) {
        var index = GameComponentsLookup.LoadedLevel;
        var component = CreateComponent<Game.Level.LoadedLevelComponent>(index);
        component.Number = newNumber;
        component.BossCodes = newBossCodes;
        component.AvailableQuestions = newAvailableQuestions;
        ReplaceComponent(index, component);
    }

    public void RemoveLoadedLevel() {
        RemoveComponent(GameComponentsLookup.LoadedLevel);
    }

    /// <summary>
    /// MatchEnded pairs a MatchResult with an int RemainingMatchTime, written together on each
    /// call.
    /// </summary>
    public Game.MatchTermination.MatchEndedComponent matchEnded { get { return (Game.MatchTermination.MatchEndedComponent)GetComponent(GameComponentsLookup.MatchEnded); } }
    public bool hasMatchEnded { get { return HasComponent(GameComponentsLookup.MatchEnded); } }

    /// <summary>
    /// Attaches the result and remaining time. AddComponent throws if the match has already been
    /// marked ended on this entity.
    /// </summary>
    public void AddMatchEnded(Assets.Scripts.Domain.Model.MatchResult newMatchResult, int newRemainingMatchTime) {
        var index = GameComponentsLookup.MatchEnded;
        var component = CreateComponent<Game.MatchTermination.MatchEndedComponent>(index);
        component.MatchResult = newMatchResult;
        component.RemainingMatchTime = newRemainingMatchTime;
        AddComponent(index, component);
    }

    public void ReplaceMatchEnded(Assets.Scripts.Domain.Model.MatchResult newMatchResult, int newRemainingMatchTime) {
        var index = GameComponentsLookup.MatchEnded;
        var component = CreateComponent<Game.MatchTermination.MatchEndedComponent>(index);
        component.MatchResult = newMatchResult;
        component.RemainingMatchTime = newRemainingMatchTime;
        ReplaceComponent(index, component);
    }

    public void RemoveMatchEnded() {
        RemoveComponent(GameComponentsLookup.MatchEnded);
    }

    /// <summary>
    /// MaxAge stores a fint MaxAge in its own slot. Age and MaxAge are set independently.
    /// </summary>
    public Assets.Scripts.Game.Age.MaxAgeComponent maxAge { get { return (Assets.Scripts.Game.Age.MaxAgeComponent)GetComponent(GameComponentsLookup.MaxAge); } }
    public bool hasMaxAge { get { return HasComponent(GameComponentsLookup.MaxAge); } }

    /// <summary>
    /// Attaches the limit as passed, with no check against any current Age.
    /// </summary>
    public void AddMaxAge(DeterministicSimulation.fint newMaxAge) {
        var index = GameComponentsLookup.MaxAge;
        var component = CreateComponent<Assets.Scripts.Game.Age.MaxAgeComponent>(index);
        component.MaxAge = newMaxAge;
        AddComponent(index, component);
    }

    public void ReplaceMaxAge(DeterministicSimulation.fint newMaxAge) {
        var index = GameComponentsLookup.MaxAge;
        var component = CreateComponent<Assets.Scripts.Game.Age.MaxAgeComponent>(index);
        component.MaxAge = newMaxAge;
        ReplaceComponent(index, component);
    }

    public void RemoveMaxAge() {
        RemoveComponent(GameComponentsLookup.MaxAge);
    }

    /// <summary>
    /// MissionProgress keeps Progress and Objective as two ints. Nothing here stops Progress from
    /// exceeding Objective.
    /// </summary>
    public Game.Mission.MissionProgressComponent missionProgress { get { return (Game.Mission.MissionProgressComponent)GetComponent(GameComponentsLookup.MissionProgress); } }
    public bool hasMissionProgress { get { return HasComponent(GameComponentsLookup.MissionProgress); } }

    /// <summary>
    /// Example: AddMissionProgress(3, 10) stores Progress 3 of Objective 10. Because both are int,
    /// the order of the arguments is the only thing keeping them apart.
    /// </summary>
    public void AddMissionProgress(int newProgress, int newObjective) {
        var index = GameComponentsLookup.MissionProgress;
        var component = CreateComponent<Game.Mission.MissionProgressComponent>(index);
        component.Progress = newProgress;
        component.Objective = newObjective;
        AddComponent(index, component);
    }

    public void ReplaceMissionProgress(int newProgress, int newObjective) {
        var index = GameComponentsLookup.MissionProgress;
        var component = CreateComponent<Game.Mission.MissionProgressComponent>(index);
        component.Progress = newProgress;
        component.Objective = newObjective;
        ReplaceComponent(index, component);
    }

    public void RemoveMissionProgress() {
        RemoveComponent(GameComponentsLookup.MissionProgress);
    }

    /// <summary>
    /// Stores an IMissionProgressCounterView reference, separate from the MissionProgress numbers.
    /// </summary>
    public Game.Mission.MissionProgressCounterViewComponent missionProgressCounterView { get { return (Game.Mission.MissionProgressCounterViewComponent)GetComponent(GameComponentsLookup.MissionProgressCounterView); } }
    public bool hasMissionProgressCounterView { get { return HasComponent(GameComponentsLookup.MissionProgressCounterView); } }

    /// <summary>
    /// Attaches the counter view; null is accepted. AddComponent throws if one already exists.
    /// </summary>
    public void AddMissionProgressCounterView(Game.Mission.IMissionProgressCounterView newView) {
        var index = GameComponentsLookup.MissionProgressCounterView;
        var component = CreateComponent<Game.Mission.MissionProgressCounterViewComponent>(index);
        component.View = newView;
        AddComponent(index, component);
    }

    public void ReplaceMissionProgressCounterView(Game.Mission.IMissionProgressCounterView newView) {
        var index = GameComponentsLookup.MissionProgressCounterView;
        var component = CreateComponent<Game.Mission.MissionProgressCounterViewComponent>(index);
        component.View = newView;
        ReplaceComponent(index, component);
    }

    public void RemoveMissionProgressCounterView() {
        RemoveComponent(GameComponentsLookup.MissionProgressCounterView);
    }

    /// <summary>
    /// The shared OnAttackEffect flag instance attached by isOnAttackEffect.
    /// </summary>
    static readonly Game.Effect.Trigger.OnAttackEffectComponent onAttackEffectComponent = new Game.Effect.Trigger.OnAttackEffectComponent();

    /// <summary>
    /// Guarded like every flag setter here, so only real changes call the base add or remove.
    /// </summary>
    public bool isOnAttackEffect {
        get { return HasComponent(GameComponentsLookup.OnAttackEffect); }
        set {
            if (value != isOnAttackEffect) {
                var index = GameComponentsLookup.OnAttackEffect;
                if (value) {
                    AddComponent(index, onAttackEffectComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The shared OnDeathEffect flag instance.
    /// </summary>
    static readonly Game.Effect.Trigger.OnDeathEffectComponent onDeathEffectComponent = new Game.Effect.Trigger.OnDeathEffectComponent();

    /// <summary>
    /// Presence only; the flag holds no data about what the effect does. Setting it to its current
    /// value does nothing.
    /// </summary>
    public bool isOnDeathEffect {
        get { return HasComponent(GameComponentsLookup.OnDeathEffect); }
        set {
            if (value != isOnDeathEffect) {
                var index = GameComponentsLookup.OnDeathEffect;
                if (value) {
                    AddComponent(index, onDeathEffectComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The shared OnNextQuestionEffect flag instance.
    /// </summary>
    static readonly Game.Effect.Trigger.OnNextQuestionEffectComponent onNextQuestionEffectComponent = new Game.Effect.Trigger.OnNextQuestionEffectComponent();

    /// <summary>
    /// Adds or removes only on change, so it never throws on a repeated value.
    /// </summary>
    public bool isOnNextQuestionEffect {
        get { return HasComponent(GameComponentsLookup.OnNextQuestionEffect); }
        set {
            if (value != isOnNextQuestionEffect) {
                var index = GameComponentsLookup.OnNextQuestionEffect;
                if (value) {
                    AddComponent(index, onNextQuestionEffectComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The shared OnQuestionAnsweredEffect flag instance.
    /// </summary>
    static readonly Game.Effect.Trigger.OnQuestionAnsweredEffectComponent onQuestionAnsweredEffectComponent = new Game.Effect.Trigger.OnQuestionAnsweredEffectComponent();

    /// <summary>
    /// The guard keeps repeated true or false assignments from raising extra added or removed
    /// events.
    /// </summary>
    public bool isOnQuestionAnsweredEffect {
        get { return HasComponent(GameComponentsLookup.OnQuestionAnsweredEffect); }
        set {
            if (value != isOnQuestionAnsweredEffect) {
                var index = GameComponentsLookup.OnQuestionAnsweredEffect;
                if (value) {
                    AddComponent(index, onQuestionAnsweredEffectComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The shared OnQuestionReadyEffect flag instance.
    /// </summary>
    static readonly Game.Effect.Trigger.OnQuestionReadyEffectComponent onQuestionReadyEffectComponent = new Game.Effect.Trigger.OnQuestionReadyEffectComponent();

    /// <summary>
    /// As with the other trigger flags, the component is attached or detached only when the
    /// requested state differs from HasComponent.
    /// </summary>
    public bool isOnQuestionReadyEffect {
        get { return HasComponent(GameComponentsLookup.OnQuestionReadyEffect); }
        set {
            if (value != isOnQuestionReadyEffect) {
                var index = GameComponentsLookup.OnQuestionReadyEffect;
                if (value) {
                    AddComponent(index, onQuestionReadyEffectComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Owner stores a long Id that names another entity by number. It does not hold a GameEntity
    /// reference.
    /// </summary>
    public Game.Id.OwnerComponent owner { get { return (Game.Id.OwnerComponent)GetComponent(GameComponentsLookup.Owner); } }
    public bool hasOwner { get { return HasComponent(GameComponentsLookup.Owner); } }

    /// <summary>
    /// Attaches the owner id as given. The id is not checked against any existing entity here.
    /// </summary>
    public void AddOwner(long newId) {
        var index = GameComponentsLookup.Owner;
        var component = CreateComponent<Game.Id.OwnerComponent>(index);
        component.Id = newId;
        AddComponent(index, component);
    }

    public void ReplaceOwner(long newId) {
        var index = GameComponentsLookup.Owner;
        var component = CreateComponent<Game.Id.OwnerComponent>(index);
        component.Id = newId;
        ReplaceComponent(index, component);
    }

    public void RemoveOwner() {
        RemoveComponent(GameComponentsLookup.Owner);
    }

    /// <summary>
    /// Parent also refers to another entity only by its long Id.
    /// </summary>
    public Game.Parenting.ParentComponent parent { get { return (Game.Parenting.ParentComponent)GetComponent(GameComponentsLookup.Parent); } }
    public bool hasParent { get { return HasComponent(GameComponentsLookup.Parent); } }

    /// <summary>
    /// Attaches the parent id. AddComponent throws if this entity already has a Parent; use
    /// ReplaceParent to change it.
    /// </summary>
    public void AddParent(long newId) {
        var index = GameComponentsLookup.Parent;
        var component = CreateComponent<Game.Parenting.ParentComponent>(index);
        component.Id = newId;
        AddComponent(index, component);
    }

    public void ReplaceParent(long newId) {
        var index = GameComponentsLookup.Parent;
        var component = CreateComponent<Game.Parenting.ParentComponent>(index);
        component.Id = newId;
        ReplaceComponent(index, component);
    }

    public void RemoveParent() {
        RemoveComponent(GameComponentsLookup.Parent);
    }

    /// <summary>
    /// The shared Paused flag instance attached by isPaused.
    /// </summary>
    static readonly Game.Pause.PausedComponent pausedComponent = new Game.Pause.PausedComponent();

    /// <summary>
    /// Only a real change adds or removes the component, so pausing an already paused entity
    /// neither throws nor raises an event.
    /// </summary>
    public bool isPaused {
        get { return HasComponent(GameComponentsLookup.Paused); }
        set {
            if (value != isPaused) {
                var index = GameComponentsLookup.Paused;
                if (value) {
                    AddComponent(index, pausedComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// Period keeps a fint Value in the Game.Cooldown namespace, next to Cooldown, but in its own
    /// slot.
    /// </summary>
    public Game.Cooldown.PeriodComponent period { get { return (Game.Cooldown.PeriodComponent)GetComponent(GameComponentsLookup.Period); } }
    public bool hasPeriod { get { return HasComponent(GameComponentsLookup.Period); } }

    /// <summary>
    /// Attaches the period as passed, with no range check.
    /// </summary>
    public void AddPeriod(DeterministicSimulation.fint newValue) {
        var index = GameComponentsLookup.Period;
        var component = CreateComponent<Game.Cooldown.PeriodComponent>(index);
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePeriod(DeterministicSimulation.fint newValue) {
        var index = GameComponentsLookup.Period;
        var component = CreateComponent<Game.Cooldown.PeriodComponent>(index);
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePeriod() {
        RemoveComponent(GameComponentsLookup.Period);
    }

    /// <summary>
    /// PlayerBuildings holds an IDictionary keyed by PlayerBuildingKey with GameEntity values. The
    /// dictionary is shared by reference with the caller.
    /// </summary>
    public Assets.Scripts.Game.Unit.PlayerBuildingsComponent playerBuildings { get { return (Assets.Scripts.Game.Unit.PlayerBuildingsComponent)GetComponent(GameComponentsLookup.PlayerBuildings); } }
    public bool hasPlayerBuildings { get { return HasComponent(GameComponentsLookup.PlayerBuildings); } }

    /// <summary>
    /// Stores the dictionary without copying; entries added to it later appear through
    /// playerBuildings.Buildings without any component event.
    /// </summary>
    public void AddPlayerBuildings(System.Collections.Generic.IDictionary<Assets.Scripts.Game.Unit.PlayerBuildingKey, GameEntity> newBuildings) {
        var index = GameComponentsLookup.PlayerBuildings;
        var component = CreateComponent<Assets.Scripts.Game.Unit.PlayerBuildingsComponent>(index);
        component.Buildings = newBuildings;
        AddComponent(index, component);
    }

    public void ReplacePlayerBuildings(System.Collections.Generic.IDictionary<Assets.Scripts.Game.Unit.PlayerBuildingKey, GameEntity> newBuildings) {
        var index = GameComponentsLookup.PlayerBuildings;
        var component = CreateComponent<Assets.Scripts.Game.Unit.PlayerBuildingsComponent>(index);
        component.Buildings = newBuildings;
        ReplaceComponent(index, component);
    }

    public void RemovePlayerBuildings() {
        RemoveComponent(GameComponentsLookup.PlayerBuildings);
    }

    /// <summary>
    /// Position stores a single fint Value. WorldPosition is a separate slot holding a
    /// UnityEngine.Vector3, and nothing here keeps the two in step.
    /// </summary>
    public Assets.Scripts.Game.Movement.PositionComponent position { get { return (Assets.Scripts.Game.Movement.PositionComponent)GetComponent(GameComponentsLookup.Position); } }
    public bool hasPosition { get { return HasComponent(GameComponentsLookup.Position); } }

    /// <summary>
    /// Attaches the position as given. AddComponent throws if a Position is already present.
    /// </summary>
    public void AddPosition(DeterministicSimulation.fint newValue) {
        var index = GameComponentsLookup.Position;
        var component = CreateComponent<Assets.Scripts.Game.Movement.PositionComponent>(index);
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Moving the entity through this method raises the replaced event, which reactive code
    /// watching positions relies on. Writing position.Value directly would not.
    /// </summary>
    public void ReplacePosition(DeterministicSimulation.fint newValue) {
        var index = GameComponentsLookup.Position;
        var component = CreateComponent<Assets.Scripts.Game.Movement.PositionComponent>(index);
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePosition() {
        RemoveComponent(GameComponentsLookup.Position);
    }

    /// <summary>
    /// PowerUpButtonView stores a concrete PowerUpButtonView reference.
    /// </summary>
    public Game.PowerUp.PowerUpButtonViewComponent powerUpButtonView { get { return (Game.PowerUp.PowerUpButtonViewComponent)GetComponent(GameComponentsLookup.PowerUpButtonView); } }
    public bool hasPowerUpButtonView { get { return HasComponent(GameComponentsLookup.PowerUpButtonView); } }

    /// <summary>
    /// Attaches the button view; null is accepted. AddComponent throws if the slot is already
    /// filled.
    /// </summary>
    public void AddPowerUpButtonView(Game.PowerUp.PowerUpButtonView newView) {
        var index = GameComponentsLookup.PowerUpButtonView;
        var component = CreateComponent<Game.PowerUp.PowerUpButtonViewComponent>(index);
        component.View = newView;
        AddComponent(index, component);
    }

    public void ReplacePowerUpButtonView(Game.PowerUp.PowerUpButtonView newView) {
        var index = GameComponentsLookup.PowerUpButtonView;
        var component = CreateComponent<Game.PowerUp.PowerUpButtonViewComponent>(index);
        component.View = newView;
        ReplaceComponent(index, component);
    }

    public void RemovePowerUpButtonView() {
        RemoveComponent(GameComponentsLookup.PowerUpButtonView);
    }

    /// <summary>
    /// PowerUp keeps an int Slot. No bound is applied to the slot number here.
    /// </summary>
    public Game.PowerUp.PowerUpComponent powerUp { get { return (Game.PowerUp.PowerUpComponent)GetComponent(GameComponentsLookup.PowerUp); } }
    public bool hasPowerUp { get { return HasComponent(GameComponentsLookup.PowerUp); } }

    /// <summary>
    /// Attaches the slot number. It is separate from the Slot component, which holds a position and
    /// a simulation unit.
    /// </summary>
    public void AddPowerUp(int newSlot) {
        var index = GameComponentsLookup.PowerUp;
        var component = CreateComponent<Game.PowerUp.PowerUpComponent>(index);
        component.Slot = newSlot;
        AddComponent(index, component);
    }

    public void ReplacePowerUp(int newSlot) {
        var index = GameComponentsLookup.PowerUp;
        var component = CreateComponent<Game.PowerUp.PowerUpComponent>(index);
        component.Slot = newSlot;
        ReplaceComponent(index, component);
    }

    public void RemovePowerUp() {
        RemoveComponent(GameComponentsLookup.PowerUp);
    }

    /// <summary>
    /// PowerUpIcon stores a string Value naming the icon. The text is stored unchanged, null
    /// included.
    /// </summary>
    public Game.PowerUp.PowerUpIconComponent powerUpIcon { get { return (Game.PowerUp.PowerUpIconComponent)GetComponent(GameComponentsLookup.PowerUpIcon); } }
    public bool hasPowerUpIcon { get { return HasComponent(GameComponentsLookup.PowerUpIcon); } }

    /// <summary>
    /// Attaches the icon string. AddComponent throws if an icon is already attached.
    /// </summary>
    public void AddPowerUpIcon(string newValue) {
        var index = GameComponentsLookup.PowerUpIcon;
        var component = CreateComponent<Game.PowerUp.PowerUpIconComponent>(index);
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePowerUpIcon(string newValue) {
        var index = GameComponentsLookup.PowerUpIcon;
        var component = CreateComponent<Game.PowerUp.PowerUpIconComponent>(index);
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePowerUpIcon() {
        RemoveComponent(GameComponentsLookup.PowerUpIcon);
    }

    /// <summary>
    /// Projectile mixes fint times with UnityEngine.Vector3 endpoints. ElapsedTime and TravelTime
    /// are simulation values, while From and To are world-space vectors.
    /// </summary>
    public Game.Projectile.ProjectileComponent projectile { get { return (Game.Projectile.ProjectileComponent)GetComponent(GameComponentsLookup.Projectile); } }
    public bool hasProjectile { get { return HasComponent(GameComponentsLookup.Projectile); } }

    /// <summary>
    /// Example: AddProjectile(0, t, a, b) starts at elapsed 0 of travel time t, going from a to b.
    /// The Vector3 arguments are structs and are copied into the component.
    /// </summary>
    public void AddProjectile(DeterministicSimulation.fint newElapsedTime, DeterministicSimulation.fint newTravelTime, UnityEngine.Vector3 newFrom, UnityEngine.Vector3 newTo) {
        var index = GameComponentsLookup.Projectile;
        var component = CreateComponent<Game.Projectile.ProjectileComponent>(index);
        component.ElapsedTime = newElapsedTime;
        component.TravelTime = newTravelTime;
        component.From = newFrom;
        component.To = newTo;
        AddComponent(index, component);
    }

    /// <summary>
    /// Advancing ElapsedTime with this method means passing TravelTime, From and To again. Each
    /// call raises the replaced event.
    /// </summary>
    public void ReplaceProjectile(DeterministicSimulation.fint newElapsedTime, DeterministicSimulation.fint newTravelTime, UnityEngine.Vector3 newFrom, UnityEngine.Vector3 newTo) {
        var index = GameComponentsLookup.Projectile;
        var component = CreateComponent<Game.Projectile.ProjectileComponent>(index);
        component.ElapsedTime = newElapsedTime;
        component.TravelTime = newTravelTime;
        component.From = newFrom;
        component.To = newTo;
        ReplaceComponent(index, component);
    }

    public void RemoveProjectile() {
        RemoveComponent(GameComponentsLookup.Projectile);
    }

    /// <summary>
    /// ProjectileView stores an IProjectileView reference, separate from the Projectile data
    /// component.
    /// </summary>
    public Game.Projectile.ProjectileViewComponent projectileView { get { return (Game.Projectile.ProjectileViewComponent)GetComponent(GameComponentsLookup.ProjectileView); } }
    public bool hasProjectileView { get { return HasComponent(GameComponentsLookup.ProjectileView); } }

    /// <summary>
    /// Attaches the view. AddComponent throws if the entity already has a ProjectileView.
    /// </summary>
    public void AddProjectileView(Game.Projectile.IProjectileView newView) {
        var index = GameComponentsLookup.ProjectileView;
        var component = CreateComponent<Game.Projectile.ProjectileViewComponent>(index);
        component.View = newView;
        AddComponent(index, component);
    }

    public void ReplaceProjectileView(Game.Projectile.IProjectileView newView) {
        var index = GameComponentsLookup.ProjectileView;
        var component = CreateComponent<Game.Projectile.ProjectileViewComponent>(index);
        component.View = newView;
        ReplaceComponent(index, component);
    }

    public void RemoveProjectileView() {
        RemoveComponent(GameComponentsLookup.ProjectileView);
    }

    /// <summary>
    /// QuestionCounterView stores a concrete QuestionCounterView reference.
    /// </summary>
    public Game.Question.QuestionCounterViewComponent questionCounterView { get { return (Game.Question.QuestionCounterViewComponent)GetComponent(GameComponentsLookup.QuestionCounterView); } }
    public bool hasQuestionCounterView { get { return HasComponent(GameComponentsLookup.QuestionCounterView); } }

    /// <summary>
    /// Attaches the counter view as given; null is accepted.
    /// </summary>
    public void AddQuestionCounterView(Game.Question.QuestionCounterView newView) {
        var index = GameComponentsLookup.QuestionCounterView;
        var component = CreateComponent<Game.Question.QuestionCounterViewComponent>(index);
        component.View = newView;
        AddComponent(index, component);
    }

    public void ReplaceQuestionCounterView(Game.Question.QuestionCounterView newView) {
        var index = GameComponentsLookup.QuestionCounterView;
        var component = CreateComponent<Game.Question.QuestionCounterViewComponent>(index);
        component.View = newView;
        ReplaceComponent(index, component);
    }

    public void RemoveQuestionCounterView() {
        RemoveComponent(GameComponentsLookup.QuestionCounterView);
    }

    /// <summary>
    /// QuestionProgress holds RemainingQuestions and TotalQuestions as two ints. Nothing here keeps
    /// the remaining count between zero and the total.
    /// </summary>
    public Game.Question.QuestionProgressComponent questionProgress { get { return (Game.Question.QuestionProgressComponent)GetComponent(GameComponentsLookup.QuestionProgress); } }
    public bool hasQuestionProgress { get { return HasComponent(GameComponentsLookup.QuestionProgress); } }

    /// <summary>
    /// Example: AddQuestionProgress(4, 10) stores 4 remaining of 10 total. Both arguments are int,
    /// so their order is the only guard against mixing them up.
    /// </summary>
    public void AddQuestionProgress(int newRemainingQuestions, int newTotalQuestions) {
        var index = GameComponentsLookup.QuestionProgress;
        var component = CreateComponent<Game.Question.QuestionProgressComponent>(index);
        component.RemainingQuestions = newRemainingQuestions;
        component.TotalQuestions = newTotalQuestions;
        AddComponent(index, component);
    }

    public void ReplaceQuestionProgress(int newRemainingQuestions, int newTotalQuestions) {
        var index = GameComponentsLookup.QuestionProgress;
        var component = CreateComponent<Game.Question.QuestionProgressComponent>(index);
        component.RemainingQuestions = newRemainingQuestions;
        component.TotalQuestions = newTotalQuestions;
        ReplaceComponent(index, component);
    }

    public void RemoveQuestionProgress() {
        RemoveComponent(GameComponentsLookup.QuestionProgress);
    }

    /// <summary>
    /// Radius stores a fint Value. It is separate from AreaDamage's Radius field and from the Range
    /// component.
    /// </summary>
    public Game.Attack.RadiusComponent radius { get { return (Game.Attack.RadiusComponent)GetComponent(GameComponentsLookup.Radius); } }
    public bool hasRadius { get { return HasComponent(GameComponentsLookup.Radius); } }

    /// <summary>
    /// Attaches the radius as passed; zero or negative values are not rejected.
    /// </summary>
    public void AddRadius(DeterministicSimulation.fint newValue) {
        var index = GameComponentsLookup.Radius;
        var component = CreateComponent<Game.Attack.RadiusComponent>(index);
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceRadius(DeterministicSimulation.fint newValue) {
        var index = GameComponentsLookup.Radius;
        var component = CreateComponent<Game.Attack.RadiusComponent>(index);
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveRadius() {
        RemoveComponent(GameComponentsLookup.Radius);
    }

    /// <summary>
    /// Range keeps a fint in a field also called Range, so the value is read as range.Range.
    /// </summary>
    public Game.Range.RangeComponent range { get { return (Game.Range.RangeComponent)GetComponent(GameComponentsLookup.Range); } }
    public bool hasRange { get { return HasComponent(GameComponentsLookup.Range); } }

    /// <summary>
    /// Attaches the range value. AddComponent throws when the slot is already filled.
    /// </summary>
    public void AddRange(DeterministicSimulation.fint newRange) {
        var index = GameComponentsLookup.Range;
        var component = CreateComponent<Game.Range.RangeComponent>(index);
        component.Range = newRange;
        AddComponent(index, component);
    }

    public void ReplaceRange(DeterministicSimulation.fint newRange) {
        var index = GameComponentsLookup.Range;
        var component = CreateComponent<Game.Range.RangeComponent>(index);
        component.Range = newRange;
        ReplaceComponent(index, component);
    }

    public void RemoveRange() {
        RemoveComponent(GameComponentsLookup.Range);
    }

    /// <summary>
    /// The shared Ready flag instance attached by isReady.
    /// </summary>
    static readonly Game.Unit.ReadyComponent readyComponent = new Game.Unit.ReadyComponent();

    /// <summary>
    /// Setting isReady to its current value does nothing; only a real change calls the base add or
    /// remove.
    /// </summary>
    public bool isReady {
        get { return HasComponent(GameComponentsLookup.Ready); }
        set {
            if (value != isReady) {
                var index = GameComponentsLookup.Ready;
                if (value) {
                    AddComponent(index, readyComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The shared RefreshMissionProgress flag instance.
    /// </summary>
    static readonly Game.Mission.RefreshMissionProgressComponent refreshMissionProgressComponent = new Game.Mission.RefreshMissionProgressComponent();

    /// <summary>
    /// The guard means setting it true twice adds the flag once and raises one added event.
    /// </summary>
    public bool isRefreshMissionProgress {
        get { return HasComponent(GameComponentsLookup.RefreshMissionProgress); }
        set {
            if (value != isRefreshMissionProgress) {
                var index = GameComponentsLookup.RefreshMissionProgress;
                if (value) {
                    AddComponent(index, refreshMissionProgressComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// RemainingTime keeps the same time in two forms, an int RemainingSeconds and a fint
    /// RemainingTime. Nothing here keeps them consistent with each other.
    /// </summary>
    public Assets.Scripts.Game.Time.RemainingTimeComponent remainingTime { get { return (Assets.Scripts.Game.Time.RemainingTimeComponent)GetComponent(GameComponentsLookup.RemainingTime); } }
    public bool hasRemainingTime { get { return HasComponent(GameComponentsLookup.RemainingTime); } }

    /// <summary>
    /// Both values are stored as passed; callers decide how the seconds relate to the fint.
    /// </summary>
    public void AddRemainingTime(int newRemainingSeconds, DeterministicSimulation.fint newRemainingTime) {
        var index = GameComponentsLookup.RemainingTime;
        var component = CreateComponent<Assets.Scripts.Game.Time.RemainingTimeComponent>(index);
        component.RemainingSeconds = newRemainingSeconds;
        component.RemainingTime = newRemainingTime;
        AddComponent(index, component);
    }

    /// <summary>
    /// Each update must supply both forms. Passing a changed fint with the old seconds count leaves
    /// the two disagreeing.
    /// </summary>
    public void ReplaceRemainingTime(int newRemainingSeconds, DeterministicSimulation.fint newRemainingTime) {
        var index = GameComponentsLookup.RemainingTime;
        var component = CreateComponent<Assets.Scripts.Game.Time.RemainingTimeComponent>(index);
        component.RemainingSeconds = newRemainingSeconds;
        component.RemainingTime = newRemainingTime;
        ReplaceComponent(index, component);
    }

    public void RemoveRemainingTime() {
        RemoveComponent(GameComponentsLookup.RemainingTime);
    }

    /// <summary>
    /// RenderGroup stores an IRenderGroup reference in its Group field.
    /// </summary>
    public Game.Render.RenderGroupComponent renderGroup { get { return (Game.Render.RenderGroupComponent)GetComponent(GameComponentsLookup.RenderGroup); } }
    public bool hasRenderGroup { get { return HasComponent(GameComponentsLookup.RenderGroup); } }

    /// <summary>
    /// Attaches the group; null is accepted. AddComponent throws if one is already present.
    /// </summary>
    public void AddRenderGroup(Game.Render.IRenderGroup newGroup) {
        var index = GameComponentsLookup.RenderGroup;
        var component = CreateComponent<Game.Render.RenderGroupComponent>(index);
        component.Group = newGroup;
        AddComponent(index, component);
    }

    public void ReplaceRenderGroup(Game.Render.IRenderGroup newGroup) {
        var index = GameComponentsLookup.RenderGroup;
        var component = CreateComponent<Game.Render.RenderGroupComponent>(index);
        component.Group = newGroup;
        ReplaceComponent(index, component);
    }

    public void RemoveRenderGroup() {
        RemoveComponent(GameComponentsLookup.RenderGroup);
    }

    /// <summary>
    /// Resource stores a string Name. The name is stored as given, with no lookup or check.
    /// </summary>
    public Assets.Scripts.Game.View.ResourceComponent resource { get { return (Assets.Scripts.Game.View.ResourceComponent)GetComponent(GameComponentsLookup.Resource); } }
    public bool hasResource { get { return HasComponent(GameComponentsLookup.Resource); } }

    /// <summary>
    /// Attaches the resource name. AddComponent throws if a Resource is already attached.
    /// </summary>
    public void AddResource(string newName) {
        var index = GameComponentsLookup.Resource;
        var component = CreateComponent<Assets.Scripts.Game.View.ResourceComponent>(index);
        component.Name = newName;
        AddComponent(index, component);
    }

    public void ReplaceResource(string newName) {
        var index = GameComponentsLookup.Resource;
        var component = CreateComponent<Assets.Scripts.Game.View.ResourceComponent>(index);
        component.Name = newName;
        ReplaceComponent(index, component);
    }

    public void RemoveResource() {
        RemoveComponent(GameComponentsLookup.Resource);
    }

    /// <summary>
    /// Rotation stores an int Angle. No normalisation happens here, so values like 450 or -90 are
    /// kept unchanged.
    /// </summary>
    public Game.Rotation.RotationComponent rotation { get { return (Game.Rotation.RotationComponent)GetComponent(GameComponentsLookup.Rotation); } }
    public bool hasRotation { get { return HasComponent(GameComponentsLookup.Rotation); } }

    /// <summary>
    /// Attaches the angle as passed.
    /// </summary>
    public void AddRotation(int newAngle) {
        var index = GameComponentsLookup.Rotation;
        var component = CreateComponent<Game.Rotation.RotationComponent>(index);
        component.Angle = newAngle;
        AddComponent(index, component);
    }

    public void ReplaceRotation(int newAngle) {
        var index = GameComponentsLookup.Rotation;
        var component = CreateComponent<Game.Rotation.RotationComponent>(index);
        component.Angle = newAngle;
        ReplaceComponent(index, component);
    }

    public void RemoveRotation() {
        RemoveComponent(GameComponentsLookup.Rotation);
    }

    /// <summary>
    /// The shared ScrollableBackground flag instance.
    /// </summary>
    static readonly Game.Arena.ScrollableBackgroundComponent scrollableBackgroundComponent = new Game.Arena.ScrollableBackgroundComponent();

    /// <summary>
    /// Only a real change adds or removes the component, which keeps the base class from throwing.
    /// </summary>
    public bool isScrollableBackground {
        get { return HasComponent(GameComponentsLookup.ScrollableBackground); }
        set {
            if (value != isScrollableBackground) {
                var index = GameComponentsLookup.ScrollableBackground;
                if (value) {
                    AddComponent(index, scrollableBackgroundComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The shared SecondChanceActive flag instance. It is separate from the SecondChancePowerUp
    /// flag.
    /// </summary>
    static readonly Game.PowerUp.SecondChance.SecondChanceActiveComponent secondChanceActiveComponent = new Game.PowerUp.SecondChance.SecondChanceActiveComponent();

    /// <summary>
    /// Guarded like the other flags; setting the current value is a no-op with no event.
    /// </summary>
    public bool isSecondChanceActive {
        get { return HasComponent(GameComponentsLookup.SecondChanceActive); }
        set {
            if (value != isSecondChanceActive) {
                var index = GameComponentsLookup.SecondChanceActive;
                if (value) {
                    AddComponent(index, secondChanceActiveComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The shared SecondChancePowerUp flag instance.
    /// </summary>
    static readonly Game.PowerUp.SecondChance.SecondChancePowerUpComponent secondChancePowerUpComponent = new Game.PowerUp.SecondChance.SecondChancePowerUpComponent();

    /// <summary>
    /// Both SecondChance flags can be set at once, since nothing here makes them exclusive.
    /// </summary>
    public bool isSecondChancePowerUp {
        get { return HasComponent(GameComponentsLookup.SecondChancePowerUp); }
        set {
            if (value != isSecondChancePowerUp) {
                var index = GameComponentsLookup.SecondChancePowerUp;
                if (value) {
                    AddComponent(index, secondChancePowerUpComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// SelfVisualEffectOnTrigger stores a Model.AttackType in a field named Effect, the same type
    /// the AttackType component uses.
    /// </summary>
    public Game.Effect.View.SelfVisualEffectOnTriggerComponent selfVisualEffectOnTrigger { get { return (Game.Effect.View.SelfVisualEffectOnTriggerComponent)GetComponent(GameComponentsLookup.SelfVisualEffectOnTrigger); } }
    public bool hasSelfVisualEffectOnTrigger { get { return HasComponent(GameComponentsLookup.SelfVisualEffectOnTrigger); } }

    /// <summary>
    /// Attaches the effect value. AddComponent throws if the slot is already filled.
    /// </summary>
    public void AddSelfVisualEffectOnTrigger(Model.AttackType newEffect) {
        var index = GameComponentsLookup.SelfVisualEffectOnTrigger;
        var component = CreateComponent<Game.Effect.View.SelfVisualEffectOnTriggerComponent>(index);
        component.Effect = newEffect;
        AddComponent(index, component);
    }

    public void ReplaceSelfVisualEffectOnTrigger(Model.AttackType newEffect) {
        var index = GameComponentsLookup.SelfVisualEffectOnTrigger;
        var component = CreateComponent<Game.Effect.View.SelfVisualEffectOnTriggerComponent>(index);
        component.Effect = newEffect;
        ReplaceComponent(index, component);
    }

    public void RemoveSelfVisualEffectOnTrigger() {
        RemoveComponent(GameComponentsLookup.SelfVisualEffectOnTrigger);
    }

    /// <summary>
    /// SimulationActionComponent's field is lowercase action, so it is read as
    /// simulationAction.action.
    /// </summary>
    public Assets.Scripts.Game.Simulation.SimulationActionComponent simulationAction { get { return (Assets.Scripts.Game.Simulation.SimulationActionComponent)GetComponent(GameComponentsLookup.SimulationAction); } }
    public bool hasSimulationAction { get { return HasComponent(GameComponentsLookup.SimulationAction); } }

    /// <summary>
    /// Stores the SimulationAction reference as given; null is accepted.
    /// </summary>
    public void AddSimulationAction(Assets.Scripts.Game.Simulation.SimulationAction newAction) {
        var index = GameComponentsLookup.SimulationAction;
        var component = CreateComponent<Assets.Scripts.Game.Simulation.SimulationActionComponent>(index);
        component.action = newAction;
        AddComponent(index, component);
    }

    public void ReplaceSimulationAction(Assets.Scripts.Game.Simulation.SimulationAction newAction) {
        var index = GameComponentsLookup.SimulationAction;
        var component = CreateComponent<Assets.Scripts.Game.Simulation.SimulationActionComponent>(index);
        component.action = newAction;
        ReplaceComponent(index, component);
    }

    public void RemoveSimulationAction() {
        RemoveComponent(GameComponentsLookup.SimulationAction);
    }

    /// <summary>
    /// Size keeps a fint in a field also named Size, read as size.Size.
    /// </summary>
    public Game.Range.SizeComponent size { get { return (Game.Range.SizeComponent)GetComponent(GameComponentsLookup.Size); } }
    public bool hasSize { get { return HasComponent(GameComponentsLookup.Size); } }

    /// <summary>
    /// Attaches the size. AddComponent throws when the entity already has a Size.
    /// </summary>
    public void AddSize(DeterministicSimulation.fint newSize) {
        var index = GameComponentsLookup.Size;
        var component = CreateComponent<Game.Range.SizeComponent>(index);
        component.Size = newSize;
        AddComponent(index, component);
    }

    public void ReplaceSize(DeterministicSimulation.fint newSize) {
        var index = GameComponentsLookup.Size;
        var component = CreateComponent<Game.Range.SizeComponent>(index);
        component.Size = newSize;
        ReplaceComponent(index, component);
    }

    public void RemoveSize() {
        RemoveComponent(GameComponentsLookup.Size);
    }

    /// <summary>
    /// The shared SkipQuestionPowerUp flag instance.
    /// </summary>
    static readonly Game.PowerUp.SkipQuestion.SkipQuestionPowerUpComponent skipQuestionPowerUpComponent = new Game.PowerUp.SkipQuestion.SkipQuestionPowerUpComponent();

    /// <summary>
    /// Only a real change calls the base add or remove, so repeated assignments neither throw nor
    /// raise events.
    /// </summary>
    public bool isSkipQuestionPowerUp {
        get { return HasComponent(GameComponentsLookup.SkipQuestionPowerUp); }
        set {
            if (value != isSkipQuestionPowerUp) {
                var index = GameComponentsLookup.SkipQuestionPowerUp;
                if (value) {
                    AddComponent(index, skipQuestionPowerUpComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The component type here sits in the global namespace, and its single lowercase value field
    /// holds a SkipQuestionPowerUpSystem object.
    /// </summary>
    public SkipQuestionPowerUpSystemComponent skipQuestionPowerUpSystem { get { return (SkipQuestionPowerUpSystemComponent)GetComponent(GameComponentsLookup.SkipQuestionPowerUpSystem); } }
    public bool hasSkipQuestionPowerUpSystem { get { return HasComponent(GameComponentsLookup.SkipQuestionPowerUpSystem); } }

    /// <summary>
    /// Stores the system object by reference. The entity then keeps that object reachable until the
    /// component is removed.
    /// </summary>
    public void AddSkipQuestionPowerUpSystem(Game.PowerUp.SkipQuestion.SkipQuestionPowerUpSystem newValue) {
        var index = GameComponentsLookup.SkipQuestionPowerUpSystem;
        var component = CreateComponent<SkipQuestionPowerUpSystemComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceSkipQuestionPowerUpSystem(Game.PowerUp.SkipQuestion.SkipQuestionPowerUpSystem newValue) {
        var index = GameComponentsLookup.SkipQuestionPowerUpSystem;
        var component = CreateComponent<SkipQuestionPowerUpSystemComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveSkipQuestionPowerUpSystem() {
        RemoveComponent(GameComponentsLookup.SkipQuestionPowerUpSystem);
    }

    /// <summary>
    /// Slot pairs an int Position with an ISimulationUnit reference. The unit object is shared, not
    /// copied.
    /// </summary>
    public Assets.Scripts.Game.Slot.SlotComponent slot { get { return (Assets.Scripts.Game.Slot.SlotComponent)GetComponent(GameComponentsLookup.Slot); } }
    public bool hasSlot { get { return HasComponent(GameComponentsLookup.Slot); } }

    /// <summary>
    /// Sets both fields before attaching. A null unit is stored without complaint.
    /// </summary>
    public void AddSlot(int newPosition, Domain.Model.ISimulationUnit newSimulationUnit) {
        var index = GameComponentsLookup.Slot;
        var component = CreateComponent<Assets.Scripts.Game.Slot.SlotComponent>(index);
        component.Position = newPosition;
        component.SimulationUnit = newSimulationUnit;
        AddComponent(index, component);
    }

    public void ReplaceSlot(int newPosition, Domain.Model.ISimulationUnit newSimulationUnit) {
        var index = GameComponentsLookup.Slot;
        var component = CreateComponent<Assets.Scripts.Game.Slot.SlotComponent>(index);
        component.Position = newPosition;
        component.SimulationUnit = newSimulationUnit;
        ReplaceComponent(index, component);
    }

    public void RemoveSlot() {
        RemoveComponent(GameComponentsLookup.Slot);
    }

    /// <summary>
    /// SlotCoolDown keeps the slot number, the full CoolDown and the CurrentCoolDown. The two fint
    /// values are independent, and nothing ties the current value to the full one.
    /// </summary>
    public Assets.Scripts.Game.Slot.SlotCoolDownComponent slotCoolDown { get { return (Assets.Scripts.Game.Slot.SlotCoolDownComponent)GetComponent(GameComponentsLookup.SlotCoolDown); } }
    public bool hasSlotCoolDown { get { return HasComponent(GameComponentsLookup.SlotCoolDown); } }

    /// <summary>
    /// Example: AddSlotCoolDown(2, c, c) starts slot 2 with its current cooldown at the full value
    /// c. Both fints share a type, so their order is the only thing telling them apart.
    /// </summary>
    public void AddSlotCoolDown(int newSlotPosition, DeterministicSimulation.fint newCoolDown, DeterministicSimulation.fint newCurrentCoolDown) {
        var index = GameComponentsLookup.SlotCoolDown;
        var component = CreateComponent<Assets.Scripts.Game.Slot.SlotCoolDownComponent>(index);
        component.SlotPosition = newSlotPosition;
        component.CoolDown = newCoolDown;
        component.CurrentCoolDown = newCurrentCoolDown;
        AddComponent(index, component);
    }

    /// <summary>
    /// Counting the cooldown down through this method means passing the slot and the full CoolDown
    /// each time. Each call raises the replaced event.
    /// </summary>
    public void ReplaceSlotCoolDown(int newSlotPosition, DeterministicSimulation.fint newCoolDown, DeterministicSimulation.fint newCurrentCoolDown) {
        var index = GameComponentsLookup.SlotCoolDown;
        var component = CreateComponent<Assets.Scripts.Game.Slot.SlotCoolDownComponent>(index);
        component.SlotPosition = newSlotPosition;
        component.CoolDown = newCoolDown;
        component.CurrentCoolDown = newCurrentCoolDown;
        ReplaceComponent(index, component);
    }

    public void RemoveSlotCoolDown() {
        RemoveComponent(GameComponentsLookup.SlotCoolDown);
    }

    /// <summary>
    /// Sound stores a Sound.SoundsId in its Id field.
    /// </summary>
    public Game.Sound.SoundComponent sound { get { return (Game.Sound.SoundComponent)GetComponent(GameComponentsLookup.Sound); } }
    public bool hasSound { get { return HasComponent(GameComponentsLookup.Sound); } }

    /// <summary>
    /// Attaches the sound id. AddComponent throws if a Sound is already present; use ReplaceSound
    /// to change it.
    /// </summary>
    public void AddSound(Sound.SoundsId newId) {
        var index = GameComponentsLookup.Sound;
        var component = CreateComponent<Game.Sound.SoundComponent>(index);
        component.Id = newId;
        AddComponent(index, component);
    }

    public void ReplaceSound(Sound.SoundsId newId) {
        var index = GameComponentsLookup.Sound;
        var component = CreateComponent<Game.Sound.SoundComponent>(index);
        component.Id = newId;
        ReplaceComponent(index, component);
    }

    public void RemoveSound() {
        RemoveComponent(GameComponentsLookup.Sound);
    }

    /// <summary>
    /// SoundTrigger also holds a Sound.SoundsId, but in a separate slot under the field name Sound.
    /// </summary>
    public Game.Effect.View.SoundTriggerComponent soundTrigger { get { return (Game.Effect.View.SoundTriggerComponent)GetComponent(GameComponentsLookup.SoundTrigger); } }
    public bool hasSoundTrigger { get { return HasComponent(GameComponentsLookup.SoundTrigger); } }

    /// <summary>
    /// Attaches the sound id as given.
    /// </summary>
    public void AddSoundTrigger(Sound.SoundsId newSound) {
        var index = GameComponentsLookup.SoundTrigger;
        var component = CreateComponent<Game.Effect.View.SoundTriggerComponent>(index);
        component.Sound = newSound;
        AddComponent(index, component);
    }

    public void ReplaceSoundTrigger(Sound.SoundsId newSound) {
        var index = GameComponentsLookup.SoundTrigger;
        var component = CreateComponent<Game.Effect.View.SoundTriggerComponent>(index);
        component.Sound = newSound;
        ReplaceComponent(index, component);
    }

    public void RemoveSoundTrigger() {
        RemoveComponent(GameComponentsLookup.SoundTrigger);
    }

    /// <summary>
    /// SpawnUnit carries an ISimulationUnit, an enemy bool, an int lane and a fint position. These
    /// four fields are written together.
    /// </summary>
    public Assets.Scripts.Game.Fight.SpawnUnitComponent spawnUnit { get { return (Assets.Scripts.Game.Fight.SpawnUnitComponent)GetComponent(GameComponentsLookup.SpawnUnit); } }
    public bool hasSpawnUnit { get { return HasComponent(GameComponentsLookup.SpawnUnit); } }

    /// <summary>
    /// The unit reference is stored, not copied. The bool Enemy is a field value on this component
    /// and does not set the isEnemy flag on any entity.
    /// </summary>
    public void AddSpawnUnit(Domain.Model.ISimulationUnit newSimulationUnit, bool newEnemy, int newLane, DeterministicSimulation.fint newPosition) {
        var index = GameComponentsLookup.SpawnUnit;
        var component = CreateComponent<Assets.Scripts.Game.Fight.SpawnUnitComponent>(index);
        component.SimulationUnit = newSimulationUnit;
        component.Enemy = newEnemy;
        component.Lane = newLane;
        component.Position = newPosition;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing requires all four fields, even when only one changes.
    /// </summary>
    public void ReplaceSpawnUnit(Domain.Model.ISimulationUnit newSimulationUnit, bool newEnemy, int newLane, DeterministicSimulation.fint newPosition) {
        var index = GameComponentsLookup.SpawnUnit;
        var component = CreateComponent<Assets.Scripts.Game.Fight.SpawnUnitComponent>(index);
        component.SimulationUnit = newSimulationUnit;
        component.Enemy = newEnemy;
        component.Lane = newLane;
        component.Position = newPosition;
        ReplaceComponent(index, component);
    }

    public void RemoveSpawnUnit() {
        RemoveComponent(GameComponentsLookup.SpawnUnit);
    }

    /// <summary>
    /// SpawnUnitEffect stores a code string, a quantity, a level and a fint offset.
    /// </summary>
    public Game.Effect.SpawnUnitEffectComponent spawnUnitEffect { get { return (Game.Effect.SpawnUnitEffectComponent)GetComponent(GameComponentsLookup.SpawnUnitEffect); } }
    public bool hasSpawnUnitEffect { get { return HasComponent(GameComponentsLookup.SpawnUnitEffect); } }

    /// <summary>
    /// Quantity and level are both int, so their order is the only guard against swapping them.
    /// Zero or negative values are kept as passed.
    /// </summary>
    public void AddSpawnUnitEffect(string newCode, int newQuantity, int newLevel, DeterministicSimulation.fint newOffset) {
        var index = GameComponentsLookup.SpawnUnitEffect;
        var component = CreateComponent<Game.Effect.SpawnUnitEffectComponent>(index);
        component.Code = newCode;
        component.Quantity = newQuantity;
        component.Level = newLevel;
        component.Offset = newOffset;
        AddComponent(index, component);
    }

    public void ReplaceSpawnUnitEffect(string newCode, int newQuantity, int newLevel, DeterministicSimulation.fint newOffset) {
        var index = GameComponentsLookup.SpawnUnitEffect;
        var component = CreateComponent<Game.Effect.SpawnUnitEffectComponent>(index);
        component.Code = newCode;
        component.Quantity = newQuantity;
        component.Level = newLevel;
        component.Offset = newOffset;
        ReplaceComponent(index, component);
    }

    public void RemoveSpawnUnitEffect() {
        RemoveComponent(GameComponentsLookup.SpawnUnitEffect);
    }

    /// <summary>
    /// The shared StopAllSounds flag instance.
    /// </summary>
    static readonly Game.Sound.StopAllSoundsComponent stopAllSoundsComponent = new Game.Sound.StopAllSoundsComponent();

    /// <summary>
    /// The guarded setter means only the first true adds the flag and raises an added event.
    /// </summary>
    public bool isStopAllSounds {
        get { return HasComponent(GameComponentsLookup.StopAllSounds); }
        set {
            if (value != isStopAllSounds) {
                var index = GameComponentsLookup.StopAllSounds;
                if (value) {
                    AddComponent(index, stopAllSoundsComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// The shared StopSimulation flag instance.
    /// </summary>
    static readonly Assets.Scripts.Game.Simulation.StopSimulationComponent stopSimulationComponent = new Assets.Scripts.Game.Simulation.StopSimulationComponent();

    /// <summary>
    /// Only an actual change reaches AddComponent or RemoveComponent, which keeps them from
    /// throwing on repeats.
    /// </summary>
    public bool isStopSimulation {
        get { return HasComponent(GameComponentsLookup.StopSimulation); }
        set {
            if (value != isStopSimulation) {
                var index = GameComponentsLookup.StopSimulation;
                if (value) {
                    AddComponent(index, stopSimulationComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// TargetPriority stores a UnitTargetPriority value in its Priority field.
    /// </summary>
    public Assets.Scripts.Game.Fight.TargetPriorityComponent targetPriority { get { return (Assets.Scripts.Game.Fight.TargetPriorityComponent)GetComponent(GameComponentsLookup.TargetPriority); } }
    public bool hasTargetPriority { get { return HasComponent(GameComponentsLookup.TargetPriority); } }

    /// <summary>
    /// Attaches the priority. AddComponent throws if one is already present.
    /// </summary>
    public void AddTargetPriority(Assets.Scripts.Domain.Model.UnitTargetPriority newPriority) {
        var index = GameComponentsLookup.TargetPriority;
        var component = CreateComponent<Assets.Scripts.Game.Fight.TargetPriorityComponent>(index);
        component.Priority = newPriority;
        AddComponent(index, component);
    }

    public void ReplaceTargetPriority(Assets.Scripts.Domain.Model.UnitTargetPriority newPriority) {
        var index = GameComponentsLookup.TargetPriority;
        var component = CreateComponent<Assets.Scripts.Game.Fight.TargetPriorityComponent>(index);
        component.Priority = newPriority;
        ReplaceComponent(index, component);
    }

    public void RemoveTargetPriority() {
        RemoveComponent(GameComponentsLookup.TargetPriority);
    }

    /// <summary>
    /// Targets holds a List&lt;long&gt; of target ids by reference. The ids name entities by
    /// number, not by GameEntity.
    /// </summary>
    public Game.Fight.TargetsComponent targets { get { return (Game.Fight.TargetsComponent)GetComponent(GameComponentsLookup.Targets); } }
    public bool hasTargets { get { return HasComponent(GameComponentsLookup.Targets); } }

    /// <summary>
    /// Stores the caller's list without copying. Later changes to that list show through
    /// targets.TargetIds without raising any event.
    /// </summary>
    public void AddTargets(System.Collections.Generic.List<long> newTargetIds) {
        var index = GameComponentsLookup.Targets;
        var component = CreateComponent<Game.Fight.TargetsComponent>(index);
        component.TargetIds = newTargetIds;
        AddComponent(index, component);
    }

    public void ReplaceTargets(System.Collections.Generic.List<long> newTargetIds) {
        var index = GameComponentsLookup.Targets;
        var component = CreateComponent<Game.Fight.TargetsComponent>(index);
        component.TargetIds = newTargetIds;
        ReplaceComponent(index, component);
    }

    public void RemoveTargets() {
        RemoveComponent(GameComponentsLookup.Targets);
    }

    /// <summary>
    /// TargetType stores a UnitTargetType. The same type is used by AreaDamage, AttackAction and
    /// DamageAllUnits for the targets they affect.
    /// </summary>
    public Assets.Scripts.Game.Unit.TargetTypeComponent targetType { get { return (Assets.Scripts.Game.Unit.TargetTypeComponent)GetComponent(GameComponentsLookup.TargetType); } }
    public bool hasTargetType { get { return HasComponent(GameComponentsLookup.TargetType); } }

    /// <summary>
    /// Attaches the target type as given.
    /// </summary>
    public void AddTargetType(Assets.Scripts.Domain.Model.UnitTargetType newType) {
        var index = GameComponentsLookup.TargetType;
        var component = CreateComponent<Assets.Scripts.Game.Unit.TargetTypeComponent>(index);
        component.Type = newType;
        AddComponent(index, component);
    }

    public void ReplaceTargetType(Assets.Scripts.Domain.Model.UnitTargetType newType) {
        var index = GameComponentsLookup.TargetType;
        var component = CreateComponent<Assets.Scripts.Game.Unit.TargetTypeComponent>(index);
        component.Type = newType;
        ReplaceComponent(index, component);
    }

    public void RemoveTargetType() {
        RemoveComponent(GameComponentsLookup.TargetType);
    }

    /// <summary>
    /// TeamMaterials stores a Game.Team.TeamMaterials object in its Materials field.
    /// </summary>
    public Game.Team.TeamMaterialsComponent teamMaterials { get { return (Game.Team.TeamMaterialsComponent)GetComponent(GameComponentsLookup.TeamMaterials); } }
    public bool hasTeamMaterials { get { return HasComponent(GameComponentsLookup.TeamMaterials); } }

    /// <summary>
    /// Attaches the materials reference; null is accepted.
    /// </summary>
    public void AddTeamMaterials(Game.Team.TeamMaterials newMaterials) {
        var index = GameComponentsLookup.TeamMaterials;
        var component = CreateComponent<Game.Team.TeamMaterialsComponent>(index);
        component.Materials = newMaterials;
        AddComponent(index, component);
    }

    public void ReplaceTeamMaterials(Game.Team.TeamMaterials newMaterials) {
        var index = GameComponentsLookup.TeamMaterials;
        var component = CreateComponent<Game.Team.TeamMaterialsComponent>(index);
        component.Materials = newMaterials;
        ReplaceComponent(index, component);
    }

    public void RemoveTeamMaterials() {
        RemoveComponent(GameComponentsLookup.TeamMaterials);
    }

    /// <summary>
    /// The shared Triggered flag instance.
    /// </summary>
    static readonly Game.Effect.Trigger.TriggeredComponent triggeredComponent = new Game.Effect.Trigger.TriggeredComponent();

    /// <summary>
    /// As with every flag here, the component is attached or detached only when the requested state
    /// differs from the current one.
    /// </summary>
    public bool isTriggered {
        get { return HasComponent(GameComponentsLookup.Triggered); }
        set {
            if (value != isTriggered) {
                var index = GameComponentsLookup.Triggered;
                if (value) {
                    AddComponent(index, triggeredComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// UITransaction is used directly as a component, and its fields carry leading underscores:
    /// _uiScreen, _action and _tag.
    /// </summary>
    public Assets.Scripts.Ui.Base.UITransaction uITransaction { get { return (Assets.Scripts.Ui.Base.UITransaction)GetComponent(GameComponentsLookup.UITransaction); } }
    public bool hasUITransaction { get { return HasComponent(GameComponentsLookup.UITransaction); } }

    /// <summary>
    /// Sets the screen, the transaction type and the tag before attaching. The screen is stored by
    /// reference, and a null tag is accepted.
    /// </summary>
    public void AddUITransaction(Assets.Scripts.Ui.Base.UiScreen new_uiScreen, Assets.Scripts.Ui.Base.UITransactionType new_action, string new_tag) {
        var index = GameComponentsLookup.UITransaction;
        var component = CreateComponent<Assets.Scripts.Ui.Base.UITransaction>(index);
        component._uiScreen = new_uiScreen;
        component._action = new_action;
        component._tag = new_tag;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing raises the replaced event, so listeners see each new transaction even when it
    /// targets the same screen.
    /// </summary>
    public void ReplaceUITransaction(Assets.Scripts.Ui.Base.UiScreen new_uiScreen, Assets.Scripts.Ui.Base.UITransactionType new_action, string new_tag) {
        var index = GameComponentsLookup.UITransaction;
        var component = CreateComponent<Assets.Scripts.Ui.Base.UITransaction>(index);
        component._uiScreen = new_uiScreen;
        component._action = new_action;
        component._tag = new_tag;
        ReplaceComponent(index, component);
    }

    public void RemoveUITransaction() {
        RemoveComponent(GameComponentsLookup.UITransaction);
    }

    /// <summary>
    /// The shared Unit flag instance.
    /// </summary>
    static readonly Game.Unit.UnitComponent unitComponent = new Game.Unit.UnitComponent();

    /// <summary>
    /// The guard keeps the base add and remove from throwing when isUnit is set to its current
    /// value.
    /// </summary>
    public bool isUnit {
        get { return HasComponent(GameComponentsLookup.Unit); }
        set {
            if (value != isUnit) {
                var index = GameComponentsLookup.Unit;
                if (value) {
                    AddComponent(index, unitComponent);
                } else {
                    RemoveComponent(index);
                }
            }
        }
    }

    /// <summary>
    /// UnitBase stores a Game.Base.BaseIndex value, unlike the BaseIndex component, which holds an
    /// int.
    /// </summary>
    public Game.Base.UnitBaseComponent unitBase { get { return (Game.Base.UnitBaseComponent)GetComponent(GameComponentsLookup.UnitBase); } }
    public bool hasUnitBase { get { return HasComponent(GameComponentsLookup.UnitBase); } }

    /// <summary>
    /// Attaches the base index value; AddComponent throws if UnitBase is already present.
    /// </summary>
    public void AddUnitBase(Game.Base.BaseIndex newIndex) {
        var index = GameComponentsLookup.UnitBase;
        var component = CreateComponent<Game.Base.UnitBaseComponent>(index);
        component.Index = newIndex;
        AddComponent(index, component);
    }

    public void ReplaceUnitBase(Game.Base.BaseIndex newIndex) {
        var index = GameComponentsLookup.UnitBase;
        var component = CreateComponent<Game.Base.UnitBaseComponent>(index);
        component.Index = newIndex;
        ReplaceComponent(index, component);
    }

    public void RemoveUnitBase() {
        RemoveComponent(GameComponentsLookup.UnitBase);
    }

    /// <summary>
    /// UnitBaseView stores a UnitBaseView, a type from the global namespace.
    /// </summary>
    public Game.Base.UnitBaseViewComponent unitBaseView { get { return (Game.Base.UnitBaseViewComponent)GetComponent(GameComponentsLookup.UnitBaseView); } }
    public bool hasUnitBaseView { get { return HasComponent(GameComponentsLookup.UnitBaseView); } }

    /// <summary>
    /// Attaches the view reference as given.
    /// </summary>
    public void AddUnitBaseView(UnitBaseView newView) {
        var index = GameComponentsLookup.UnitBaseView;
        var component = CreateComponent<Game.Base.UnitBaseViewComponent>(index);
        component.View = newView;
        AddComponent(index, component);
    }

    public void ReplaceUnitBaseView(UnitBaseView newView) {
        var index = GameComponentsLookup.UnitBaseView;
        var component = CreateComponent<Game.Base.UnitBaseViewComponent>(index);
        component.View = newView;
        ReplaceComponent(index, component);
    }

    public void RemoveUnitBaseView() {
        RemoveComponent(GameComponentsLookup.UnitBaseView);
    }

    /// <summary>
    /// UnitSlot keeps an int Value, separate from the Slot component's Position field.
    /// </summary>
    public Game.Position.UnitSlotComponent unitSlot { get { return (Game.Position.UnitSlotComponent)GetComponent(GameComponentsLookup.UnitSlot); } }
    public bool hasUnitSlot { get { return HasComponent(GameComponentsLookup.UnitSlot); } }

    /// <summary>
    /// Attaches the slot number with no bound check.
    /// </summary>
    public void AddUnitSlot(int newValue) {
        var index = GameComponentsLookup.UnitSlot;
        var component = CreateComponent<Game.Position.UnitSlotComponent>(index);
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceUnitSlot(int newValue) {
        var index = GameComponentsLookup.UnitSlot;
        var component = CreateComponent<Game.Position.UnitSlotComponent>(index);
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveUnitSlot() {
        RemoveComponent(GameComponentsLookup.UnitSlot);
    }

    /// <summary>
    /// UnitView stores an IUnitView reference.
    /// </summary>
    public Game.Unit.UnitViewComponent unitView { get { return (Game.Unit.UnitViewComponent)GetComponent(GameComponentsLookup.UnitView); } }
    public bool hasUnitView { get { return HasComponent(GameComponentsLookup.UnitView); } }

    /// <summary>
    /// Attaches the view; null is accepted. AddComponent throws if one already exists.
    /// </summary>
    public void AddUnitView(Game.Unit.IUnitView newView) {
        var index = GameComponentsLookup.UnitView;
        var component = CreateComponent<Game.Unit.UnitViewComponent>(index);
        component.View = newView;
        AddComponent(index, component);
    }

    public void ReplaceUnitView(Game.Unit.IUnitView newView) {
        var index = GameComponentsLookup.UnitView;
        var component = CreateComponent<Game.Unit.UnitViewComponent>(index);
        component.View = newView;
        ReplaceComponent(index, component);
    }

    public void RemoveUnitView() {
        RemoveComponent(GameComponentsLookup.UnitView);
    }

    /// <summary>
    /// Velocity holds a fint Value in its own slot. BaseVelocity and VelocityMultiplier are not
    /// applied to it here.
    /// </summary>
    public Game.Velocity.VelocityComponent velocity { get { return (Game.Velocity.VelocityComponent)GetComponent(GameComponentsLookup.Velocity); } }
    public bool hasVelocity { get { return HasComponent(GameComponentsLookup.Velocity); } }

    /// <summary>
    /// Attaches the velocity as passed, with no range check.
    /// </summary>
    public void AddVelocity(DeterministicSimulation.fint newValue) {
        var index = GameComponentsLookup.Velocity;
        var component = CreateComponent<Game.Velocity.VelocityComponent>(index);
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceVelocity(DeterministicSimulation.fint newValue) {
        var index = GameComponentsLookup.Velocity;
        var component = CreateComponent<Game.Velocity.VelocityComponent>(index);
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveVelocity() {
        RemoveComponent(GameComponentsLookup.Velocity);
    }

    /// <summary>
    /// VelocityMultiplier stores a fint Value; setting it leaves Velocity unchanged.
    /// </summary>
    public Game.Effect.VelocityMultiplierComponent velocityMultiplier { get { return (Game.Effect.VelocityMultiplierComponent)GetComponent(GameComponentsLookup.VelocityMultiplier); } }
    public bool hasVelocityMultiplier { get { return HasComponent(GameComponentsLookup.VelocityMultiplier); } }

    /// <summary>
    /// Attaches the multiplier. AddComponent throws if one is already present.
    /// </summary>
    public void AddVelocityMultiplier(DeterministicSimulation.fint newValue) {
        var index = GameComponentsLookup.VelocityMultiplier;
        var component = CreateComponent<Game.Effect.VelocityMultiplierComponent>(index);
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceVelocityMultiplier(DeterministicSimulation.fint newValue) {
        var index = GameComponentsLookup.VelocityMultiplier;
        var component = CreateComponent<Game.Effect.VelocityMultiplierComponent>(index);
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveVelocityMultiplier() {
        RemoveComponent(GameComponentsLookup.VelocityMultiplier);
    }

    /// <summary>
    /// View stores a UnityEngine.GameObject reference. Removing this component does not destroy
    /// that object.
    /// </summary>
    public Assets.Scripts.Game.View.ViewComponent view { get { return (Assets.Scripts.Game.View.ViewComponent)GetComponent(GameComponentsLookup.View); } }
    public bool hasView { get { return HasComponent(GameComponentsLookup.View); } }

    /// <summary>
    /// Attaches the GameObject reference. Unity's overloaded equality makes a destroyed object
    /// compare equal to null when it is read later.
    /// </summary>
    public void AddView(UnityEngine.GameObject newGameObject) {
        var index = GameComponentsLookup.View;
        var component = CreateComponent<Assets.Scripts.Game.View.ViewComponent>(index);
        component.GameObject = newGameObject;
        AddComponent(index, component);
    }

    public void ReplaceView(UnityEngine.GameObject newGameObject) {
        var index = GameComponentsLookup.View;
        var component = CreateComponent<Assets.Scripts.Game.View.ViewComponent>(index);
        component.GameObject = newGameObject;
        ReplaceComponent(index, component);
    }

    public void RemoveView() {
        RemoveComponent(GameComponentsLookup.View);
    }

    /// <summary>
    /// This component holds a single category string, in the same string form as CurrentQuestion's
    /// Category, though nothing here compares the two.
    /// </summary>
    public Game.Question.WeaknessComponent weakness { get { return (Game.Question.WeaknessComponent)GetComponent(GameComponentsLookup.Weakness); } }
    public bool hasWeakness { get { return HasComponent(GameComponentsLookup.Weakness); } }

    /// <summary>
    /// Attaches the category text as given; null is accepted.
    /// </summary>
    public void AddWeakness(string newCategory) {
        var index = GameComponentsLookup.Weakness;
        var component = CreateComponent<Game.Question.WeaknessComponent>(index);
        component.Category = newCategory;
        AddComponent(index, component);
    }

    public void ReplaceWeakness(string newCategory) {
        var index = GameComponentsLookup.Weakness;
        var component = CreateComponent<Game.Question.WeaknessComponent>(index);
        component.Category = newCategory;
        ReplaceComponent(index, component);
    }

    public void RemoveWeakness() {
        RemoveComponent(GameComponentsLookup.Weakness);
    }

    /// <summary>
    /// Weapon stores a string Code identifying the weapon kind.
    /// </summary>
    public Game.Weapon.WeaponComponent weapon { get { return (Game.Weapon.WeaponComponent)GetComponent(GameComponentsLookup.Weapon); } }
    public bool hasWeapon { get { return HasComponent(GameComponentsLookup.Weapon); } }

    /// <summary>
    /// Attaches the code. AddComponent throws if the entity already has a Weapon.
    /// </summary>
    public void AddWeapon(string newCode) {
        var index = GameComponentsLookup.Weapon;
        var component = CreateComponent<Game.Weapon.WeaponComponent>(index);
        component.Code = newCode;
        AddComponent(index, component);
    }

    public void ReplaceWeapon(string newCode) {
        var index = GameComponentsLookup.Weapon;
        var component = CreateComponent<Game.Weapon.WeaponComponent>(index);
        component.Code = newCode;
        ReplaceComponent(index, component);
    }

    public void RemoveWeapon() {
        RemoveComponent(GameComponentsLookup.Weapon);
    }

    /// <summary>
    /// Weapons holds a List&lt;GameEntity&gt; by reference. Entities are pooled by Entitas, so a
    /// stored entity may later be reused with other components.
    /// </summary>
    public Game.Weapon.WeaponsComponent weapons { get { return (Game.Weapon.WeaponsComponent)GetComponent(GameComponentsLookup.Weapons); } }
    public bool hasWeapons { get { return HasComponent(GameComponentsLookup.Weapons); } }

    /// <summary>
    /// Stores the caller's list without copying. An empty list is a valid value.
    /// </summary>
    public void AddWeapons(System.Collections.Generic.List<GameEntity> newWeapons) {
        var index = GameComponentsLookup.Weapons;
        var component = CreateComponent<Game.Weapon.WeaponsComponent>(index);
        component.Weapons = newWeapons;
        AddComponent(index, component);
    }

    public void ReplaceWeapons(System.Collections.Generic.List<GameEntity> newWeapons) {
        var index = GameComponentsLookup.Weapons;
        var component = CreateComponent<Game.Weapon.WeaponsComponent>(index);
        component.Weapons = newWeapons;
        ReplaceComponent(index, component);
    }

    public void RemoveWeapons() {
        RemoveComponent(GameComponentsLookup.Weapons);
    }

    /// <summary>
    /// WorldPosition holds a UnityEngine.Vector3. Being a struct, it is copied into the component.
    /// </summary>
    public Game.View.WorldPositionComponent worldPosition { get { return (Game.View.WorldPositionComponent)GetComponent(GameComponentsLookup.WorldPosition); } }
    public bool hasWorldPosition { get { return HasComponent(GameComponentsLookup.WorldPosition); } }

    /// <summary>
    /// Attaches the world position as given. Nothing here derives it from the fint Position
    /// component.
    /// </summary>
    public void AddWorldPosition(UnityEngine.Vector3 newValue) {
        var index = GameComponentsLookup.WorldPosition;
        var component = CreateComponent<Game.View.WorldPositionComponent>(index);
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceWorldPosition(UnityEngine.Vector3 newValue) {
        var index = GameComponentsLookup.WorldPosition;
        var component = CreateComponent<Game.View.WorldPositionComponent>(index);
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Throws through the base RemoveComponent if no WorldPosition is attached.
    /// </summary>
    public void RemoveWorldPosition() {
        RemoveComponent(GameComponentsLookup.WorldPosition);
    }
}
