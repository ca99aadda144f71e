/*
 * Contract for applying a spawn unit component to a game context.
 */
using Entitas;
using JetBrains.Annotations;

namespace Assets.Scripts.Game.Fight.Strategy
{
    public interface ISpawnStrategy
    {
        void Apply(GameContext context, SpawnUnitComponent spawnUnitComponent);
    }
}
