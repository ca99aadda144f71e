namespace Assets.Scripts.Game.Fight.Strategy
{
    /// <summary>
    /// The strategy of a unit code that has none of its own: applying it does nothing.
    /// </summary>
    public class VoidSpawnStrategy : ISpawnStrategy
    {
        public void Apply(GameContext context, SpawnUnitComponent spawnUnitComponent)
        {
        }
    }
}
