/*
 * Serializable profile update with username, age and gender text.
 */
using System;

namespace Data.Model.Requests
{
    [Serializable]
    public class UpdateUserProfileRequest
    {
        public string username;
        public int age;
        public string gender;
    }
}
