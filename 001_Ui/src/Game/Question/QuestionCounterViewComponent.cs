/*
 * Game component linking an entity to its QuestionCounterView MonoBehaviour.
 */
using Entitas;

namespace Game.Question
{
    [Game]
    public class QuestionCounterViewComponent : IComponent
    {
        public QuestionCounterView View;
    }
}
