/*
 * Credentials holding a user id and token exactly as given. IsEmpty always reports false, even
 * when both strings are empty, which sets this type apart from EmptyUserCredentials.
 */
using Assets.Scripts.Domain.Model;

namespace Domain.Model
{
    public class DefaultUserCredentials : IUserCredentials
    {
        private readonly string _userId;
        private readonly string _token;
        
        public DefaultUserCredentials(string userId, string token)
        {
            _userId = userId;
            _token = token;
        }

        public string GetUserId()
        {
            return _userId;
        }

        public string GetToken()
        {
            return _token;
        }

        public bool IsEmpty()
        {
            return false;
        }
    }
}
