/*
 * Lists four simulation action kinds: TIME, PLAY_CARD, STOP_SIMULATION and HASH.
 */
namespace Assets.Scripts.Game.Simulation
{
    public enum SimulationActionType
    {
        TIME,
        PLAY_CARD,
        STOP_SIMULATION,
        HASH
    }
}
