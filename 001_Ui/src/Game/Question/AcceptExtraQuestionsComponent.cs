/*
 * Input flag posted when the player buys the extra-questions offer.
 */
using Entitas;

namespace Game.Question
{
    [Input]
    public sealed class AcceptExtraQuestionsComponent : IComponent { }
}
