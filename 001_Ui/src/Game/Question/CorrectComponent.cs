/*
 * Flag component with no data; its presence alone is the information.
 */
using Entitas;

namespace Game.Question
{
    [Game]
    public class CorrectComponent : IComponent { }
}
