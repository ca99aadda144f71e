using DeterministicSimulation;

namespace Game.Inputs
{
    /// <summary>
    /// The time step the battle posts as its DeltaTime input, from the engine's frame time.
    /// </summary>
    public static class DeltaTimeInput
    {
        public static fint FromSeconds(float seconds)
        {
            return fint.CreateFromFloat_Warning(seconds);
        }
    }
}
