/*
 * Serializable login body wrapping one UserCredentialsRequest, which is set through the
 * constructor.
 */
using Assets.Scripts.Domain.Model;
using System;

namespace Data.Model.Requests
{
    [Serializable]
    public class LoginRequest
    {
        public UserCredentialsRequest userCredentials;

        public LoginRequest(UserCredentialsRequest userCredentials)
        {
            this.userCredentials = userCredentials;
        }
    }
}
