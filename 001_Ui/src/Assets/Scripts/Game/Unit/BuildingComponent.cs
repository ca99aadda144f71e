/*
 * Flag component with no fields; only its presence carries meaning.
 */
using Entitas;

namespace Assets.Scripts.Game.Unit
{
    [Game]
    public sealed class BuildingComponent : IComponent { }
}
