namespace Assets.Scripts.Game.Movement
{
    /// <summary>
    /// MovementSystem's name for the unit actions of Unit.Action.
    /// </summary>
    public static class Actions
    {
        public const Unit.Action Walking = Unit.Action.Walk;
    }
}
