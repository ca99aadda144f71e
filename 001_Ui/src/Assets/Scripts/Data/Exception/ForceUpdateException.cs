// ReSharper disable once CheckNamespace
namespace Assets.Scripts.Data.Exception
{
    /// <summary>
    /// The server no longer accepts this client: it has to be updated before logging in.
    /// </summary>
    public class ForceUpdateException : System.Exception
    {
        public ForceUpdateException() : base("The client must be updated")
        {
        }
    }
}
