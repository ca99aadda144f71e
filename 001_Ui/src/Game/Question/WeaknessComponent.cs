/*
 * Component naming the question category an entity is weak against.
 */
using Entitas;

namespace Game.Question
{
    public class WeaknessComponent : IComponent
    {
        public string Category;
    }
}
