namespace Assets.Scripts.Game.Simulation
{
    /// <summary>
    /// One step of the simulation, as SimulationActionComponent carries it; nothing reads it yet.
    /// </summary>
    public class SimulationAction
    {
    }
}
