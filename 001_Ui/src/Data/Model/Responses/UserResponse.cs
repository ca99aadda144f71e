/*
 * Serializable user login data; UserMapper copies all four fields into User.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class UserResponse
    {
        public string userId;
        public string username;
        public string token;
        public string sessionId;
    }
}
