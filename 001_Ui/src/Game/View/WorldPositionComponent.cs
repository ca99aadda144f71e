/*
 * World-space position that RenderWorldPositionSystem copies onto the view.
 */
using Entitas;
using UnityEngine;

namespace Game.View
{
    [Game]
    public sealed class WorldPositionComponent : IComponent
    {
        public Vector3 Value;
    }
}
