/*
 * Game component carrying a damage amount and the entity that receives it.
 */
using Entitas;

namespace Assets.Scripts.Game.Attack
{
    [Game]
    public sealed class DamageActionComponent : IComponent
    {
        public int Damage;
        public GameEntity Victim;
    }
}
