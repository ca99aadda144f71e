/*
 * The GameObject shown for the entity; FlipEnemySystem mirrors it for enemy units.
 */
using Entitas;
using UnityEngine;

namespace Assets.Scripts.Game.View
{
    [Game]
    public sealed class ViewComponent : IComponent
    {
        public GameObject GameObject;
    }
}
