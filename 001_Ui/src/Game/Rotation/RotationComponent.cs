/*
 * A game entity's yaw in whole degrees around the vertical axis.
 */
using Entitas;

namespace Game.Rotation
{
    [Game]
    public sealed class RotationComponent : IComponent
    {
        public int Angle;
    }
}
