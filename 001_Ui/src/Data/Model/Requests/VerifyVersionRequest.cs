/*
 * Request body carrying the client version and the platform as text.
 */
namespace Data.Model.Requests
{
    public class VerifyVersionRequest
    {
        public string clientVersion;
        public string platform;
    }
}
