/*
 * An extra-questions offer: its coin price and how many questions it adds.
 */
using Entitas;

namespace Game.Question
{
    [Game]
    public sealed class ExtraQuestionsComponent : IComponent
    {
        public int CoinCost;
        public int ExtraQuestions;
    }
}
