/*
 * Unique table of buildings, keyed by lane and side through PlayerBuildingKey, which compares by
 * value.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGenerator.Api;

namespace Assets.Scripts.Game.Unit
{
    [Game, Unique]
    public sealed class PlayerBuildingsComponent : IComponent
    {
        public IDictionary<PlayerBuildingKey, GameEntity> Buildings;
    }
}
