namespace Assets.Scripts.Game.Deploy
{
    /// <summary>
    /// Makes the deploy configuration of units for DeployStrategyResolver.
    /// </summary>
    public class UnitDeployConfigFactory
    {
    }
}
