/*
 * Game-context component storing an entity's AttackType value from the Model namespace.
 */
using Entitas;
using Model;

namespace Game.Attack
{
    [Game]
    public sealed class AttackTypeComponent : IComponent
    {
        public AttackType Type;
    }
}
