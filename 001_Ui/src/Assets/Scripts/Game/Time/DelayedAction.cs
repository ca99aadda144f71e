/*
 * Callback signature for delayed actions: takes the GameContext and returns nothing.
 */
using Assets.Scripts.Domain.Model;

namespace Assets.Scripts.Game.Time
{
    public delegate void DelayedAction(GameContext context);
}
