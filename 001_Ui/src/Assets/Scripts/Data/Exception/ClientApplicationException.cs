// ReSharper disable once CheckNamespace
namespace Assets.Scripts.Data.Exception
{
    /// <summary>
    /// The server refused a request with a 4xx status, kept in StatusCode.
    /// </summary>
    public class ClientApplicationException : System.Exception
    {
        public ClientApplicationException(long statusCode) : base("HTTP client error " + statusCode)
        {
            StatusCode = statusCode;
        }

        public long StatusCode { get; private set; }
    }
}
