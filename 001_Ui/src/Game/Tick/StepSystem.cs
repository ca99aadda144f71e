using Entitas;
using Extensions;
using Game.Inputs;

namespace Game.Tick
{
    /// <summary>
    /// Starts every frame of the battle by posting the frame's time step as a DeltaTime input, which
    /// the timer systems react to. The step stops once the simulation is told to stop.
    /// </summary>
    public class StepSystem : IExecuteSystem
    {
        private readonly InputContext _inputContext;
        private readonly IGroup<GameEntity> _stopSimulation;

        public StepSystem(Contexts contexts)
        {
            _inputContext = contexts.input;
            _stopSimulation = contexts.game.GetGroup(GameMatcher.StopSimulation);
        }

        public void Execute()
        {
            if (_stopSimulation.count > 0) return;
            // The frame time comes from the engine's clock, so a test stepping frames with a fixed
            // step gets the same step here.
            _inputContext.CreateDeltaTime(DeltaTimeInput.FromSeconds(UnityEngine.Time.deltaTime));
        }
    }
}
