/*
 * Game-context component holding one IDomeView reference for an entity.
 */
using Entitas;

namespace Game.Dome
{
    [Game]
    public sealed class DomeViewComponent : IComponent
    {
        public IDomeView View;
    }
}
