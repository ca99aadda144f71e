/*
 * Unique game component tracking remaining and total questions for the current match.
 */
using Entitas;
using Entitas.CodeGenerator.Api;

namespace Game.Question
{
    [Game, Unique]
    public class QuestionProgressComponent : IComponent
    {
        public int RemainingQuestions;
        public int TotalQuestions;
    }
}
