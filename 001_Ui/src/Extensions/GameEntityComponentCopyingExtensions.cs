/*
 * Copies a single component from one game entity to another, and only when the source has it; a
 * missing component is skipped. These methods use Add, so the destination must not already have
 * that component.
 */
using JetBrains.Annotations;

namespace Extensions
{
    [UsedImplicitly]
    public static class GameEntityComponentCopyingExtensions
    {
        public static void CopyAttackType(this GameEntity destination, GameEntity source)
        {
            if (source.hasAttackType)
            {
                destination.AddAttackType(source.attackType.Type);
            }
        }

        public static void CopyRadius(this GameEntity destination, GameEntity source)
        {
            if (source.hasRadius)
            {
                destination.AddRadius(source.radius.Value);
            }
        }
    }
}
