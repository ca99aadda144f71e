/*
 * Supplies one cached matcher per Input component, each matching entities that have that single
 * component. Every property builds its matcher on first read, stores it in a static field and
 * returns that same instance afterwards, so groups requested with it share one identity across
 * calls. Each matcher is given the lookup's name table so it can print component names instead of
 * bare indices.
 */
using Entitas;

public sealed class InputMatcher {

    /// <summary>
    /// Static caches, one per property, that start null and are filled on first access.
    /// </summary>
    static Entitas.IMatcher<InputEntity> _matcherAcceptExtraQuestions;
    static Entitas.IMatcher<InputEntity> _matcherBombPowerUpUsed;
    static Entitas.IMatcher<InputEntity> _matcherDeltaTime;
    static Entitas.IMatcher<InputEntity> _matcherDestroying;
    static Entitas.IMatcher<InputEntity> _matcherExtendQuestionTimePowerUpUsed;
    static Entitas.IMatcher<InputEntity> _matcherPausedTime;
    static Entitas.IMatcher<InputEntity> _matcherPowerUpUsed;
    static Entitas.IMatcher<InputEntity> _matcherRejectExtraQuestions;
    static Entitas.IMatcher<InputEntity> _matcherSecondChancePowerUpUsed;
    static Entitas.IMatcher<InputEntity> _matcherSkipQuestionPowerUpUsed;

    /// <summary>
    /// An entity holding both the accept and the reject component is matched by this matcher and by
    /// RejectExtraQuestions alike.
    /// </summary>
    public static Entitas.IMatcher<InputEntity> AcceptExtraQuestions {
        get {
            if (_matcherAcceptExtraQuestions == null) {
                // AllOf takes component indices; with one index, the matcher accepts any entity
                // that has that component, whatever else it carries. The cast to the concrete
                // Matcher exposes componentNames.
                var matcher = (Matcher<InputEntity>)Matcher<InputEntity>.AllOf(InputComponentsLookup.AcceptExtraQuestions);
                // Affects only how the matcher is displayed; matching itself uses the indices
                // alone.
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherAcceptExtraQuestions = matcher;
            }

            return _matcherAcceptExtraQuestions;
        }
    }

    public static Entitas.IMatcher<InputEntity> BombPowerUpUsed {
        get {
            if (_matcherBombPowerUpUsed == null) {
                // Index 1 in the lookup, so the matcher selects BombPowerUpUsedComponent.
                var matcher = (Matcher<InputEntity>)Matcher<InputEntity>.AllOf(InputComponentsLookup.BombPowerUpUsed);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherBombPowerUpUsed = matcher;
            }

            return _matcherBombPowerUpUsed;
        }
    }

    public static Entitas.IMatcher<InputEntity> DeltaTime {
        get {
            if (_matcherDeltaTime == null) {
                // InputContext groups by this matcher to find its single delta-time entity.
                var matcher = (Matcher<InputEntity>)Matcher<InputEntity>.AllOf(InputComponentsLookup.DeltaTime);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherDeltaTime = matcher;
            }

            return _matcherDeltaTime;
        }
    }

    public static Entitas.IMatcher<InputEntity> Destroying {
        get {
            if (_matcherDestroying == null) {
                // Index 3 in the lookup, so the matcher selects entities carrying
                // DestroyingComponent.
                var matcher = (Matcher<InputEntity>)Matcher<InputEntity>.AllOf(InputComponentsLookup.Destroying);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherDestroying = matcher;
            }

            return _matcherDestroying;
        }
    }

    public static Entitas.IMatcher<InputEntity> ExtendQuestionTimePowerUpUsed {
        get {
            if (_matcherExtendQuestionTimePowerUpUsed == null) {
                // Index 4 selects ExtendQuestionTimePowerUpUsedComponent in componentTypes.
                var matcher = (Matcher<InputEntity>)Matcher<InputEntity>.AllOf(InputComponentsLookup.ExtendQuestionTimePowerUpUsed);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherExtendQuestionTimePowerUpUsed = matcher;
            }

            return _matcherExtendQuestionTimePowerUpUsed;
        }
    }

    public static Entitas.IMatcher<InputEntity> PausedTime {
        get {
            if (_matcherPausedTime == null) {
                // InputContext also reads this matcher's group to find its paused-time entity.
                var matcher = (Matcher<InputEntity>)Matcher<InputEntity>.AllOf(InputComponentsLookup.PausedTime);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherPausedTime = matcher;
            }

            return _matcherPausedTime;
        }
    }

    public static Entitas.IMatcher<InputEntity> PowerUpUsed {
        get {
            if (_matcherPowerUpUsed == null) {
                // Matches on PowerUpUsed alone, so entities that also carry a specific power-up
                // component still match.
                var matcher = (Matcher<InputEntity>)Matcher<InputEntity>.AllOf(InputComponentsLookup.PowerUpUsed);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherPowerUpUsed = matcher;
            }

            return _matcherPowerUpUsed;
        }
    }

    public static Entitas.IMatcher<InputEntity> RejectExtraQuestions {
        get {
            if (_matcherRejectExtraQuestions == null) {
                // Independent of the AcceptExtraQuestions matcher; an entity carrying both
                // components is matched by each of them.
                var matcher = (Matcher<InputEntity>)Matcher<InputEntity>.AllOf(InputComponentsLookup.RejectExtraQuestions);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherRejectExtraQuestions = matcher;
            }

            return _matcherRejectExtraQuestions;
        }
    }

    public static Entitas.IMatcher<InputEntity> SecondChancePowerUpUsed {
        get {
            if (_matcherSecondChancePowerUpUsed == null) {
                // Index 8; the resulting group holds entities with
                // SecondChancePowerUpUsedComponent.
                var matcher = (Matcher<InputEntity>)Matcher<InputEntity>.AllOf(InputComponentsLookup.SecondChancePowerUpUsed);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherSecondChancePowerUpUsed = matcher;
            }

            return _matcherSecondChancePowerUpUsed;
        }
    }

    public static Entitas.IMatcher<InputEntity> SkipQuestionPowerUpUsed {
        get {
            if (_matcherSkipQuestionPowerUpUsed == null) {
                // Index 9, the last entry in the lookup tables.
                var matcher = (Matcher<InputEntity>)Matcher<InputEntity>.AllOf(InputComponentsLookup.SkipQuestionPowerUpUsed);
                matcher.componentNames = InputComponentsLookup.componentNames;
                _matcherSkipQuestionPowerUpUsed = matcher;
            }

            return _matcherSkipQuestionPowerUpUsed;
        }
    }
}
