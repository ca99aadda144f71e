/*
 * Holds Input entities and exposes DeltaTime and PausedTime as unique values, each kept on its own
 * single entity found through a matcher group. Set creates that entity and refuses to make a
 * second one, Replace creates or updates it, and Remove destroys it.
 */
using Entitas;
using DeterministicSimulation;
using Game.Tick;

public sealed class InputContext : Entitas.Context<InputEntity> {

    /// <summary>
    /// The 0 is the first creation index, and the ContextInfo supplies the lookup's names and types
    /// for debugging and error messages.
    /// </summary>
    public InputContext()
        : base(InputComponentsLookup.TotalComponents, 0,
            new Entitas.ContextInfo("Input", InputComponentsLookup.componentNames, InputComponentsLookup.componentTypes)) {
    }

    /// <summary>
    /// GetSingleEntity returns null when no entity has the component and throws if more than one
    /// does.
    /// </summary>
    public InputEntity deltaTimeEntity { get { return GetGroup(InputMatcher.DeltaTime).GetSingleEntity(); } }
    
    /// <summary>
    /// Requires the entity to exist, so check hasDeltaTime before reading this.
    /// </summary>
    public Game.Tick.DeltaTimeComponent deltaTime { get { return deltaTimeEntity.deltaTime; } }
    
    public bool hasDeltaTime { get { return deltaTimeEntity != null; } }
    
    public InputEntity SetDeltaTime(DeterministicSimulation.fint newValue) {
        if (hasDeltaTime) {
            throw new Entitas.EntitasException("Could not set DeltaTime!\n" + this + " already has an entity with Game.Tick.DeltaTimeComponent!",
                "You should check if the context already has a deltaTimeEntity before setting it or use context.ReplaceDeltaTime().");
        }
        var entity = CreateEntity();
        entity.AddDeltaTime(newValue);
        return entity;
    }
    
    /// <summary>
    /// Works whether or not the entity exists: the first call creates it through SetDeltaTime, and
    /// later calls replace the component in place.
    /// </summary>
    public void ReplaceDeltaTime(DeterministicSimulation.fint newValue) {
        var entity = deltaTimeEntity;
        if (entity == null) {
            entity = SetDeltaTime(newValue);
        } else {
            entity.ReplaceDeltaTime(newValue);
        }
    }
    
    /// <summary>
    /// Destroys the whole entity, not only the component.
    /// </summary>
    public void RemoveDeltaTime() {
        DestroyEntity(deltaTimeEntity);
    }

    public InputEntity pausedTimeEntity { get { return GetGroup(InputMatcher.PausedTime).GetSingleEntity(); } }
    
    public Game.Tick.PausedTimeComponent pausedTime { get { return pausedTimeEntity.pausedTime; } }
    
    public bool hasPausedTime { get { return pausedTimeEntity != null; } }
    
    public InputEntity SetPausedTime(DeterministicSimulation.fint newValue) {
        if (hasPausedTime) {
            throw new Entitas.EntitasException("Could not set PausedTime!\n" + this + " already has an entity with Game.Tick.PausedTimeComponent!",
                "You should check if the context already has a pausedTimeEntity before setting it or use context.ReplacePausedTime().");
        }
        var entity = CreateEntity();
        entity.AddPausedTime(newValue);
        return entity;
    }
    
    public void ReplacePausedTime(DeterministicSimulation.fint newValue) {
        var entity = pausedTimeEntity;
        if (entity == null) {
            entity = SetPausedTime(newValue);
        } else {
            entity.ReplacePausedTime(newValue);
        }
    }
    
    public void RemovePausedTime() {
        DestroyEntity(pausedTimeEntity);
    }
}
