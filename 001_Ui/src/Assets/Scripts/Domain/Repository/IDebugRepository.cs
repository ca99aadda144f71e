namespace Assets.Scripts.Domain.Repository
{
    /// <summary>
    /// Debug tools' access to the server; no call is made through it yet.
    /// </summary>
    public interface IDebugRepository
    {
    }
}
