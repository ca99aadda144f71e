/*
 * Game component holding a single integer Index for an answer.
 */
using Entitas;

namespace Game.Question
{
    [Game]
    public class AnswerComponent : Entitas.IComponent
    {
        public int Index;
    }
}
