using Entitas;

namespace Game.PowerUp
{
    /// <summary>
    /// Input flag for an extra-time power-up use.
    /// </summary>
    [Input]
    public class ExtendQuestionTimePowerUpUsedComponent : IComponent
    {}
}
