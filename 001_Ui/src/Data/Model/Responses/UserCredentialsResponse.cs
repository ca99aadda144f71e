/*
 * Serializable user id and token pair with lower-case field names.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class UserCredentialsResponse
    {
        public string userId;
        public string token;
    }
}
