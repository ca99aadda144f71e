using Entitas;

namespace Game.Destroy
{
    /// <summary>
    /// At the end of every frame, destroys the game and input entities marked Destroying, after
    /// every system has had its look at them.
    /// </summary>
    public sealed class DestroyingSystems : Feature
    {
        public DestroyingSystems(Contexts contexts) : base("Destroying Systems")
        {
            Add(new DestroyGameEntitiesSystem(contexts));
            Add(new DestroyInputEntitiesSystem(contexts));
        }
    }

    public class DestroyGameEntitiesSystem : ICleanupSystem
    {
        private readonly IGroup<GameEntity> _destroying;

        public DestroyGameEntitiesSystem(Contexts contexts)
        {
            _destroying = contexts.game.GetGroup(GameMatcher.Destroying);
        }

        public void Cleanup()
        {
            foreach (var entity in _destroying.GetEntities()) entity.Destroy();
        }
    }

    public class DestroyInputEntitiesSystem : ICleanupSystem
    {
        private readonly IGroup<InputEntity> _destroying;

        public DestroyInputEntitiesSystem(Contexts contexts)
        {
            _destroying = contexts.input.GetGroup(InputMatcher.Destroying);
        }

        public void Cleanup()
        {
            foreach (var entity in _destroying.GetEntities()) entity.Destroy();
        }
    }
}
