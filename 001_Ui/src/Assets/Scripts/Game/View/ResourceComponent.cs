/*
 * Path of the entity's view resource; the factory joins a folder constant and a code.
 */
using Entitas;

namespace Assets.Scripts.Game.View
{
    [Game]
    public sealed class ResourceComponent : IComponent
    {
        public string Name;
    }
}
