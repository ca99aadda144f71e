using DeterministicSimulation;
using Entitas;

namespace Game.Tick
{
    /// <summary>
    /// While the game is paused, the frame's step is moved into the paused time and the step itself
    /// becomes zero, so no timer runs.
    /// </summary>
    public class ApplyPausedTimeSystem : IExecuteSystem
    {
        private readonly GameContext _gameContext;
        private readonly InputContext _inputContext;

        public ApplyPausedTimeSystem(Contexts contexts)
        {
            _gameContext = contexts.game;
            _inputContext = contexts.input;
        }

        public void Execute()
        {
            if (!_gameContext.isPaused || !_inputContext.hasDeltaTime) return;
            var step = _inputContext.deltaTime.Value;
            var pausedTime = _inputContext.hasPausedTime ? _inputContext.pausedTime.Value : fint.zero;
            _inputContext.ReplacePausedTime(pausedTime + step);
            _inputContext.deltaTimeEntity.ReplaceDeltaTime(fint.zero);
        }
    }
}
