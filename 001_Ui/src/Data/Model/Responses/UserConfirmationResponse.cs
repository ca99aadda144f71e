/*
 * Serializable confirmation carrying user id, username and device id.
 */
using System;

namespace Data.Model.Responses
{
    [Serializable]
    public class UserConfirmationResponse
    {
        public string userId;
        public string username;
        public string deviceId;
    }
}
