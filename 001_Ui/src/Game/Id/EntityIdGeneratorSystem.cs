using Entitas;

namespace Game.Id
{
    /// <summary>
    /// Gives every game entity a unique Id as soon as it is created, so owned entities can name
    /// their owner right away. Entities that exist before the battle starts get one on Initialize.
    /// </summary>
    public class EntityIdGeneratorSystem : IInitializeSystem, ITearDownSystem
    {
        private readonly GameContext _gameContext;
        private long _lastId;

        public EntityIdGeneratorSystem(Contexts contexts)
        {
            _gameContext = contexts.game;
        }

        public void Initialize()
        {
            foreach (var entity in _gameContext.GetEntities())
            {
                if (!entity.hasId) entity.AddId(++_lastId);
            }
            _gameContext.OnEntityCreated += OnEntityCreated;
        }

        public void TearDown()
        {
            _gameContext.OnEntityCreated -= OnEntityCreated;
        }

        private void OnEntityCreated(IContext context, IEntity entity)
        {
            ((GameEntity)entity).AddId(++_lastId);
        }
    }
}
