/*
 * Serializable credentials body whose user id and token are read from an IUserCredentials when it
 * is constructed.
 */
using Assets.Scripts.Domain.Model;
using System;

namespace Data.Model.Requests
{
    [Serializable]
    public class UserCredentialsRequest
    {
        public string userId;
        public string token;

        public UserCredentialsRequest(IUserCredentials userCredentials)
        {
            userId = userCredentials.GetUserId();
            token = userCredentials.GetToken();
        }

    }
}
