/*
 * Serializable user id and token pair with capitalised field names.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class UserCredentials
    {
        public string UserId;
        public string Token;
    }
}
