/*
 * Gives the base login IOS as the platform and an empty token. Authentication comes from whether
 * Social.localUser is currently authenticated, and each check logs the result.
 */
using Assets.Scripts.Domain.Repository;
using Domain;
using Domain.Repository;
using Garvotor.Logger;
using UnityEngine;

namespace Login
{
    public class IosLogin : AbstractBaseLogin
    {
        public IosLogin(IUserCredentialsRepository userCredentialsRepository, ILoginRepository loginRepository) : base(userCredentialsRepository, loginRepository) { }

        protected override string GetPlatform()
        {
            return Platform.IOS.ToString();
        }

        protected override string GetToken()
        {
            return string.Empty;
        }

        protected override bool IsAuthenticated()
        {
            var authenticate = Social.localUser.authenticated;

            DLog.Info("iOSLogin -> IsAuthenticated: " + authenticate);

            return authenticate;
        }
    }
}
