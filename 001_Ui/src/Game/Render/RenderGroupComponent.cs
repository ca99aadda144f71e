/*
 * Links a game entity to the render group that team colouring sets materials on.
 */
using Entitas;

namespace Game.Render
{
    [Game]
    public sealed class RenderGroupComponent : IComponent
    {
        public IRenderGroup Group;
    }
}
