/*
 * Holds a user's id, username, token and session id, all fixed at construction.
 */
namespace Assets.Scripts.Domain.Model
{
    public class User
    {
        public User(string userId, string username, string token, string sessionId)
        {
            UserId = userId;
            Username = username;
            Token = token;
            SessionId = sessionId;
        }

        public string UserId { get; private set; }
        public string Username { get; private set; }
        public string Token { get; private set; }
        public string SessionId { get; private set; }

        /// <summary>
        /// Null and the empty string both count as no username, but a whitespace-only name counts
        /// as having one.
        /// </summary>
        public bool HasUsername()
        {
            return !string.IsNullOrEmpty(Username);
        }
    }
}
