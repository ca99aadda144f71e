/*
 * Game component carrying the QuestionResult of an answer event.
 */
using Entitas;

namespace Game.Question
{
    [Game]
    public class AnswerQuestionComponent : IComponent
    {
        public QuestionResult Result;
    }
}
