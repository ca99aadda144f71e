/*
 * Stands in for missing credentials: both getters return empty strings and IsEmpty always reports
 * true.
 */
namespace Assets.Scripts.Domain.Model
{
    public class EmptyUserCredentials : IUserCredentials
    {
        public string GetUserId()
        {
            return string.Empty;
        }

        public string GetToken()
        {
            return string.Empty;
        }

        public bool IsEmpty()
        {
            return true;
        }
    }
}
