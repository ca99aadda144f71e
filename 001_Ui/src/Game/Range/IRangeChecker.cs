/*
 * Decides whether a target entity is in range of a source entity.
 */
namespace Game.Range
{
    public interface IRangeChecker
    {
        bool IsInRange(GameEntity sourceEntity, GameEntity targetEntity);
    }
}
