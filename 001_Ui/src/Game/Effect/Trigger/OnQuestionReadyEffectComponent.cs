/*
 * Empty marker component in the game context: its presence is the whole signal.
 */
using Entitas;

namespace Game.Effect.Trigger
{
    [Game]
    public sealed class OnQuestionReadyEffectComponent : IComponent { }
}
