using Entitas;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// Runs one battle: Initialize builds the battle's systems on the shared contexts and
    /// initializes them, then every frame runs them (execute, then cleanup) until TearDown, which
    /// stops them and empties the contexts so the next match starts clean.
    /// </summary>
    public class GameController : MonoBehaviour
    {
        private Contexts _contexts;
        private Systems _systems;

        public void Initialize()
        {
            _contexts = ApplicationContext.Get().GetApplicationComponent().GetContexts();
            _systems = new BattleSystemCreator().Create();
            _systems.Initialize();
        }

        public void Update()
        {
            if (_systems == null) return;
            _systems.Execute();
            _systems.Cleanup();
        }

        public void TearDown()
        {
            if (_systems == null) return;
            var systems = _systems;
            _systems = null;
            // Collectors hold the entities they gathered: they let go before the contexts are reset.
            systems.DeactivateReactiveSystems();
            systems.TearDown();
            _contexts.Reset();
        }
    }
}
