/// <summary>
/// Gives entities of the Input context typed access to their components by InputComponentsLookup
/// index. Flags without data, such as the power-up-used markers, appear as bool properties that add
/// a shared instance or remove the component. DeltaTime, PausedTime and PowerUpUsed carry a value,
/// so each gets a getter, a has check and Add, Replace and Remove methods. Every accessor maps
/// straight onto the Entitas HasComponent, AddComponent, ReplaceComponent, RemoveComponent or
/// GetComponent call for the matching index.
/// </summary>
public sealed class InputEntity : Entitas.Entity {

    /// <summary>
    /// One instance per flag type is shared by every InputEntity. This works because these flag
    /// components are attached as-is and never given per-entity values.
    /// </summary>
    static readonly Game.Question.AcceptExtraQuestionsComponent acceptExtraQuestionsComponent = new Game.Question.AcceptExtraQuestionsComponent();
    static readonly Game.PowerUp.BombPowerUpUsedComponent bombPowerUpUsedComponent = new Game.PowerUp.BombPowerUpUsedComponent();
    static readonly Game.Destroy.DestroyingComponent destroyingComponent = new Game.Destroy.DestroyingComponent();
    static readonly Game.PowerUp.ExtendQuestionTimePowerUpUsedComponent extendQuestionTimePowerUpUsedComponent = new Game.PowerUp.ExtendQuestionTimePowerUpUsedComponent();
    static readonly Game.Question.RejectExtraQuestionsComponent rejectExtraQuestionsComponent = new Game.Question.RejectExtraQuestionsComponent();
    static readonly Game.PowerUp.SecondChance.SecondChancePowerUpUsedComponent secondChancePowerUpUsedComponent = new Game.PowerUp.SecondChance.SecondChancePowerUpUsedComponent();
    static readonly Game.PowerUp.SkipQuestion.SkipQuestionPowerUpUsed skipQuestionPowerUpUsedComponent = new Game.PowerUp.SkipQuestion.SkipQuestionPowerUpUsed();

    public bool isAcceptExtraQuestions {
        get { return HasComponent(InputComponentsLookup.AcceptExtraQuestions); }
        set {
            // The guard makes the setter idempotent: Entitas AddComponent throws when the
            // component is already present, and RemoveComponent throws when it is absent. Setting
            // the current value again is therefore a no-op instead of an exception.
            if (value != isAcceptExtraQuestions) {
                if (value) {
                    AddComponent(InputComponentsLookup.AcceptExtraQuestions, acceptExtraQuestionsComponent);
                } else {
                    RemoveComponent(InputComponentsLookup.AcceptExtraQuestions);
                }
            }
        }
    }

    public bool isBombPowerUpUsed {
        get { return HasComponent(InputComponentsLookup.BombPowerUpUsed); }
        set {
            if (value != isBombPowerUpUsed) {
                if (value) {
                    AddComponent(InputComponentsLookup.BombPowerUpUsed, bombPowerUpUsedComponent);
                } else {
                    RemoveComponent(InputComponentsLookup.BombPowerUpUsed);
                }
            }
        }
    }

    /// <summary>
    /// Casts the result of GetComponent. Entitas throws when the component is missing, so check
    /// hasDeltaTime before reading.
    /// </summary>
    public Game.Tick.DeltaTimeComponent deltaTime { get { return (Game.Tick.DeltaTimeComponent)GetComponent(InputComponentsLookup.DeltaTime); } }
    public bool hasDeltaTime { get { return HasComponent(InputComponentsLookup.DeltaTime); } }

    /// <summary>
    /// CreateComponent&lt;T&gt; can hand back a pooled instance, so Value is assigned before
    /// AddComponent. Calling AddDeltaTime on an entity that already has DeltaTime throws; use
    /// ReplaceDeltaTime instead.
    /// </summary>
    public void AddDeltaTime(DeterministicSimulation.fint newValue) {
        var index = InputComponentsLookup.DeltaTime;
        var component = CreateComponent<Game.Tick.DeltaTimeComponent>(index);
        component.Value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Obtains a fresh instance and swaps it in rather than editing the current one.
    /// ReplaceComponent also adds the component when it is absent, so this works in both states.
    /// </summary>
    public void ReplaceDeltaTime(DeterministicSimulation.fint newValue) {
        var index = InputComponentsLookup.DeltaTime;
        var component = CreateComponent<Game.Tick.DeltaTimeComponent>(index);
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Unlike the flag setters, this does not check first, so removing a DeltaTime that is not
    /// present throws inside Entitas.
    /// </summary>
    public void RemoveDeltaTime() {
        RemoveComponent(InputComponentsLookup.DeltaTime);
    }

    /// <summary>
    /// Uses the Input context's index for Game.Destroy.DestroyingComponent. This is separate from
    /// GameComponentsLookup.Destroying even though the component type is the same.
    /// </summary>
    public bool isDestroying {
        get { return HasComponent(InputComponentsLookup.Destroying); }
        set {
            if (value != isDestroying) {
                if (value) {
                    AddComponent(InputComponentsLookup.Destroying, destroyingComponent);
                } else {
                    RemoveComponent(InputComponentsLookup.Destroying);
                }
            }
        }
    }

    public bool isExtendQuestionTimePowerUpUsed {
        get { return HasComponent(InputComponentsLookup.ExtendQuestionTimePowerUpUsed); }
        set {
            if (value != isExtendQuestionTimePowerUpUsed) {
                if (value) {
                    AddComponent(InputComponentsLookup.ExtendQuestionTimePowerUpUsed, extendQuestionTimePowerUpUsedComponent);
                } else {
                    RemoveComponent(InputComponentsLookup.ExtendQuestionTimePowerUpUsed);
                }
            }
        }
    }

    public Game.Tick.PausedTimeComponent pausedTime { get { return (Game.Tick.PausedTimeComponent)GetComponent(InputComponentsLookup.PausedTime); } }
    public bool hasPausedTime { get { return HasComponent(InputComponentsLookup.PausedTime); } }

    /// <summary>
    /// Same pattern as AddDeltaTime: the fint goes into PausedTime.Value on a possibly pooled
    /// instance before it is attached.
    /// </summary>
    public void AddPausedTime(DeterministicSimulation.fint newValue) {
        var index = InputComponentsLookup.PausedTime;
        var component = CreateComponent<Game.Tick.PausedTimeComponent>(index);
        component.Value = newValue;
        AddComponent(index, component);
    }

    public void ReplacePausedTime(DeterministicSimulation.fint newValue) {
        var index = InputComponentsLookup.PausedTime;
        var component = CreateComponent<Game.Tick.PausedTimeComponent>(index);
        component.Value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemovePausedTime() {
        RemoveComponent(InputComponentsLookup.PausedTime);
    }

    public Game.PowerUp.PowerUpUsedComponent powerUpUsed { get { return (Game.PowerUp.PowerUpUsedComponent)GetComponent(InputComponentsLookup.PowerUpUsed); } }
    public bool hasPowerUpUsed { get { return HasComponent(InputComponentsLookup.PowerUpUsed); } }

    /// <summary>
    /// Records which power-up slot was used as an int, written into Slot before the component is
    /// attached. A second AddPowerUpUsed on the same entity throws; ReplacePowerUpUsed overwrites
    /// it.
    /// </summary>
    public void AddPowerUpUsed(int newSlot) {
        var index = InputComponentsLookup.PowerUpUsed;
        var component = CreateComponent<Game.PowerUp.PowerUpUsedComponent>(index);
        component.Slot = newSlot;
        AddComponent(index, component);
    }

    public void ReplacePowerUpUsed(int newSlot) {
        var index = InputComponentsLookup.PowerUpUsed;
        var component = CreateComponent<Game.PowerUp.PowerUpUsedComponent>(index);
        component.Slot = newSlot;
        ReplaceComponent(index, component);
    }

    public void RemovePowerUpUsed() {
        RemoveComponent(InputComponentsLookup.PowerUpUsed);
    }

    /// <summary>
    /// Accept and reject are independent flags, and nothing here prevents both from being set on
    /// the same entity.
    /// </summary>
    public bool isRejectExtraQuestions {
        get { return HasComponent(InputComponentsLookup.RejectExtraQuestions); }
        set {
            if (value != isRejectExtraQuestions) {
                if (value) {
                    AddComponent(InputComponentsLookup.RejectExtraQuestions, rejectExtraQuestionsComponent);
                } else {
                    RemoveComponent(InputComponentsLookup.RejectExtraQuestions);
                }
            }
        }
    }

    public bool isSecondChancePowerUpUsed {
        get { return HasComponent(InputComponentsLookup.SecondChancePowerUpUsed); }
        set {
            if (value != isSecondChancePowerUpUsed) {
                if (value) {
                    AddComponent(InputComponentsLookup.SecondChancePowerUpUsed, secondChancePowerUpUsedComponent);
                } else {
                    RemoveComponent(InputComponentsLookup.SecondChancePowerUpUsed);
                }
            }
        }
    }

    /// <summary>
    /// Adds the shared skipQuestionPowerUpUsedComponent instance, like the other flag setters, so
    /// every entity that sets this flag holds the same object.
    /// </summary>
    public bool isSkipQuestionPowerUpUsed {
        get { return HasComponent(InputComponentsLookup.SkipQuestionPowerUpUsed); }
        set {
            if (value != isSkipQuestionPowerUpUsed) {
                if (value) {
                    AddComponent(InputComponentsLookup.SkipQuestionPowerUpUsed, skipQuestionPowerUpUsedComponent);
                } else {
                    RemoveComponent(InputComponentsLookup.SkipQuestionPowerUpUsed);
                }
            }
        }
    }
}
