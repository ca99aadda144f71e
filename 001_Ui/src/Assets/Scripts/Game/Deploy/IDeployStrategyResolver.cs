namespace Assets.Scripts.Game.Deploy
{
    /// <summary>
    /// Decides how units are deployed; the splash screen receives it, and nothing asks it anything yet.
    /// </summary>
    public interface IDeployStrategyResolver
    {
    }
}
