using Entitas;

namespace Assets.Scripts.Game.FriendlyUnit
{
    /// <summary>
    /// The player's units that can still fight: not the enemy's, not knocked out, not dying.
    /// </summary>
    public static class FriendlyUnitMatcher
    {
        public static IMatcher<GameEntity> Active
        {
            get
            {
                return GameMatcher.AllOf(GameMatcher.Unit, GameMatcher.Category)
                    .NoneOf(GameMatcher.Enemy, GameMatcher.Disabled, GameMatcher.Dying);
            }
        }
    }
}
