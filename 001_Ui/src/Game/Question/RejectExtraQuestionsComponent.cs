/*
 * Input flag posted when the player declines the extra-questions offer.
 */
using Entitas;

namespace Game.Question
{
    [Input]
    public sealed class RejectExtraQuestionsComponent : IComponent { }
}
