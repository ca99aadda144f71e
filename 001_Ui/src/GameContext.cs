/// <summary>
/// Holds the Game context's entities and gives direct access to components that are kept on one
/// entity each: the current question, loaded level, match end, player buildings, question progress
/// and remaining time, plus the Paused and SecondChanceActive flags. Each accessor finds its entity
/// afresh by asking the group for that component's matcher for its single entity. SetX creates a
/// new entity and throws when one already exists, ReplaceX updates or creates, and RemoveX destroys
/// the holding entity. The flag properties create or destroy a whole entity rather than toggling a
/// component on an existing one.
/// </summary>
public sealed class GameContext : Entitas.Context<GameEntity> {

    /// <summary>
    /// Passes GameComponentsLookup.TotalComponents as the component count, 0 as the starting
    /// creation index, and the name and type tables. The context's view of its components is
    /// therefore exactly what the lookup declares.
    /// </summary>
    public GameContext()
        : base(GameComponentsLookup.TotalComponents, 0, new Entitas.ContextInfo("Game", GameComponentsLookup.componentNames, GameComponentsLookup.componentTypes)) {
    }

    /// <summary>
    /// GetSingleEntity yields null when no entity has CurrentQuestion and throws when more than one
    /// does. That is why SetCurrentQuestion refuses to create a second holder.
    /// </summary>
    public GameEntity currentQuestionEntity { get { return GetGroup(GameMatcher.CurrentQuestion).GetSingleEntity(); } }
    /// <summary>
    /// Dereferences currentQuestionEntity without a null check, so reading this while
    /// hasCurrentQuestion is false throws a NullReferenceException; test hasCurrentQuestion first.
    /// </summary>
    public Game.Question.CurrentQuestionComponent currentQuestion { get { return currentQuestionEntity.currentQuestion; } }
    public bool hasCurrentQuestion { get { return currentQuestionEntity != null; } }

    /// <summary>
    /// Creates a fresh entity carrying only CurrentQuestion with the given category, and returns
    /// that entity.
    /// </summary>
    public GameEntity SetCurrentQuestion(string newCategory) {
        // Refusing a second holder keeps the group at one entity. Without this check, every getter
        // above would start throwing inside GetSingleEntity.
        if (hasCurrentQuestion) {
            throw new Entitas.EntitasException("Could not set CurrentQuestion!\n" + this + " already has an entity with Game.Question.CurrentQuestionComponent!",
                "You should check if the context already has a currentQuestionEntity before setting it or use context.ReplaceCurrentQuestion().");
        }
        var entity = CreateEntity();
        entity.AddCurrentQuestion(newCategory);
        return entity;
    }

    /// <summary>
    /// Works whether or not an entity holds the component. With none, it goes through
    /// SetCurrentQuestion; otherwise it replaces the component on the existing entity, which keeps
    /// that entity and its other components.
    /// </summary>
    public void ReplaceCurrentQuestion(string newCategory) {
        var entity = currentQuestionEntity;
        if (entity == null) {
            entity = SetCurrentQuestion(newCategory);
        } else {
            entity.ReplaceCurrentQuestion(newCategory);
        }
    }

    /// <summary>
    /// Destroys the whole holding entity, not just the component. An entity made by
    /// SetCurrentQuestion holds nothing else, but anything later added to it is destroyed as well.
    /// </summary>
    public void RemoveCurrentQuestion() {
        DestroyEntity(currentQuestionEntity);
    }

    public GameEntity loadedLevelEntity { get { return GetGroup(GameMatcher.LoadedLevel).GetSingleEntity(); } }
    public Game.Level.LoadedLevelComponent loadedLevel { get { return loadedLevelEntity.loadedLevel; } }
    public bool hasLoadedLevel { get { return loadedLevelEntity != null; } }

    /// <summary>
    /// Stores the level number, the boss code array and the available question count on a new
    /// entity. The array reference is passed on to AddLoadedLevel as given.
    /// </summary>
    public GameEntity SetLoadedLevel(int newNumber, string[] newBossCodes, int newAvailableQuestions) {
        if (hasLoadedLevel) {
            throw new Entitas.EntitasException("Could not set LoadedLevel!\n" + this + " already has an entity with Game.Level.LoadedLevelComponent!",
                "You should check if the context already has a loadedLevelEntity before setting it or use context.ReplaceLoadedLevel().");
        }
        var entity = CreateEntity();
        entity.AddLoadedLevel(newNumber, newBossCodes, newAvailableQuestions);
        return entity;
    }

    public void ReplaceLoadedLevel(int newNumber, string[] newBossCodes, int newAvailableQuestions) {
        var entity = loadedLevelEntity;
        if (entity == null) {
            entity = SetLoadedLevel(newNumber, newBossCodes, newAvailableQuestions);
        } else {
            entity.ReplaceLoadedLevel(newNumber, newBossCodes, newAvailableQuestions);
        }
    }

    public void RemoveLoadedLevel() {
        DestroyEntity(loadedLevelEntity);
    }

    public GameEntity matchEndedEntity { get { return GetGroup(GameMatcher.MatchEnded).GetSingleEntity(); } }
    public Game.MatchTermination.MatchEndedComponent matchEnded { get { return matchEndedEntity.matchEnded; } }
    public bool hasMatchEnded { get { return matchEndedEntity != null; } }

    /// <summary>
    /// Records the match result together with the remaining match time as an int. The one-holder
    /// rule applies, so a second SetMatchEnded throws EntitasException; use ReplaceMatchEnded to
    /// overwrite.
    /// </summary>
    public GameEntity SetMatchEnded(Assets.Scripts.Domain.Model.MatchResult newMatchResult, int newRemainingMatchTime) {
        if (hasMatchEnded) {
            throw new Entitas.EntitasException("Could not set MatchEnded!\n" + this + " already has an entity with Game.MatchTermination.MatchEndedComponent!",
                "You should check if the context already has a matchEndedEntity before setting it or use context.ReplaceMatchEnded().");
        }
        var entity = CreateEntity();
        entity.AddMatchEnded(newMatchResult, newRemainingMatchTime);
        return entity;
    }

    public void ReplaceMatchEnded(Assets.Scripts.Domain.Model.MatchResult newMatchResult, int newRemainingMatchTime) {
        var entity = matchEndedEntity;
        if (entity == null) {
            entity = SetMatchEnded(newMatchResult, newRemainingMatchTime);
        } else {
            entity.ReplaceMatchEnded(newMatchResult, newRemainingMatchTime);
        }
    }

    public void RemoveMatchEnded() {
        DestroyEntity(matchEndedEntity);
    }

    /// <summary>
    /// Paused carries no data, so only whether this entity exists matters.
    /// </summary>
    public GameEntity pausedEntity { get { return GetGroup(GameMatcher.Paused).GetSingleEntity(); } }

    public bool isPaused {
        get { return pausedEntity != null; }
        // Compares the requested state with whether a paused entity exists, and acts only on a
        // change. Setting true twice leaves one entity, and setting false when none exists does
        // nothing.
        set {
            var entity = pausedEntity;
            if (value != (entity != null)) {
                if (value) {
                    // A brand-new entity carries the flag, so pausing never alters any existing
                    // entity.
                    CreateEntity().isPaused = true;
                } else {
                    // Unpausing destroys the entity found above, together with anything else
                    // attached to it.
                    DestroyEntity(entity);
                }
            }
        }
    }

    public GameEntity playerBuildingsEntity { get { return GetGroup(GameMatcher.PlayerBuildings).GetSingleEntity(); } }
    public Assets.Scripts.Game.Unit.PlayerBuildingsComponent playerBuildings { get { return playerBuildingsEntity.playerBuildings; } }
    public bool hasPlayerBuildings { get { return playerBuildingsEntity != null; } }

    /// <summary>
    /// The dictionary maps PlayerBuildingKey values to GameEntity instances and is handed to
    /// AddPlayerBuildings as given.
    /// </summary>
    public GameEntity SetPlayerBuildings(System.Collections.Generic.IDictionary<Assets.Scripts.Game.Unit.PlayerBuildingKey, GameEntity> newBuildings) {
        if (hasPlayerBuildings) {
            throw new Entitas.EntitasException("Could not set PlayerBuildings!\n" + this + " already has an entity with Assets.Scripts.Game.Unit.PlayerBuildingsComponent!",
                "You should check if the context already has a playerBuildingsEntity before setting it or use context.ReplacePlayerBuildings().");
        }
        var entity = CreateEntity();
        entity.AddPlayerBuildings(newBuildings);
        return entity;
    }

    public void ReplacePlayerBuildings(System.Collections.Generic.IDictionary<Assets.Scripts.Game.Unit.PlayerBuildingKey, GameEntity> newBuildings) {
        var entity = playerBuildingsEntity;
        if (entity == null) {
            entity = SetPlayerBuildings(newBuildings);
        } else {
            entity.ReplacePlayerBuildings(newBuildings);
        }
    }

    public void RemovePlayerBuildings() {
        DestroyEntity(playerBuildingsEntity);
    }

    public GameEntity questionProgressEntity { get { return GetGroup(GameMatcher.QuestionProgress).GetSingleEntity(); } }
    public Game.Question.QuestionProgressComponent questionProgress { get { return questionProgressEntity.questionProgress; } }
    public bool hasQuestionProgress { get { return questionProgressEntity != null; } }

    /// <summary>
    /// Keeps the remaining and total question counts, for example 3 and 10, on one entity, so
    /// ReplaceQuestionProgress always changes them together.
    /// </summary>
    public GameEntity SetQuestionProgress(int newRemainingQuestions, int newTotalQuestions) {
        if (hasQuestionProgress) {
            throw new Entitas.EntitasException("Could not set QuestionProgress!\n" + this + " already has an entity with Game.Question.QuestionProgressComponent!",
                "You should check if the context already has a questionProgressEntity before setting it or use context.ReplaceQuestionProgress().");
        }
        var entity = CreateEntity();
        entity.AddQuestionProgress(newRemainingQuestions, newTotalQuestions);
        return entity;
    }

    public void ReplaceQuestionProgress(int newRemainingQuestions, int newTotalQuestions) {
        var entity = questionProgressEntity;
        if (entity == null) {
            entity = SetQuestionProgress(newRemainingQuestions, newTotalQuestions);
        } else {
            entity.ReplaceQuestionProgress(newRemainingQuestions, newTotalQuestions);
        }
    }

    public void RemoveQuestionProgress() {
        DestroyEntity(questionProgressEntity);
    }

    public GameEntity remainingTimeEntity { get { return GetGroup(GameMatcher.RemainingTime).GetSingleEntity(); } }
    public Assets.Scripts.Game.Time.RemainingTimeComponent remainingTime { get { return remainingTimeEntity.remainingTime; } }
    public bool hasRemainingTime { get { return remainingTimeEntity != null; } }

    /// <summary>
    /// Takes the remaining time twice: as whole seconds in an int and as a
    /// DeterministicSimulation.fint. Both are stored side by side, and nothing here derives one
    /// from the other.
    /// </summary>
    public GameEntity SetRemainingTime(int newRemainingSeconds, DeterministicSimulation.fint newRemainingTime) {
        if (hasRemainingTime) {
            throw new Entitas.EntitasException("Could not set RemainingTime!\n" + this + " already has an entity with Assets.Scripts.Game.Time.RemainingTimeComponent!",
                "You should check if the context already has a remainingTimeEntity before setting it or use context.ReplaceRemainingTime().");
        }
        var entity = CreateEntity();
        entity.AddRemainingTime(newRemainingSeconds, newRemainingTime);
        return entity;
    }

    public void ReplaceRemainingTime(int newRemainingSeconds, DeterministicSimulation.fint newRemainingTime) {
        var entity = remainingTimeEntity;
        if (entity == null) {
            entity = SetRemainingTime(newRemainingSeconds, newRemainingTime);
        } else {
            entity.ReplaceRemainingTime(newRemainingSeconds, newRemainingTime);
        }
    }

    public void RemoveRemainingTime() {
        DestroyEntity(remainingTimeEntity);
    }

    public GameEntity secondChanceActiveEntity { get { return GetGroup(GameMatcher.SecondChanceActive).GetSingleEntity(); } }

    /// <summary>
    /// Same create-or-destroy pattern as isPaused, applied to the SecondChanceActive flag entity.
    /// </summary>
    public bool isSecondChanceActive {
        get { return secondChanceActiveEntity != null; }
        set {
            var entity = secondChanceActiveEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isSecondChanceActive = true;
                } else {
                    DestroyEntity(entity);
                }
            }
        }
    }
}
