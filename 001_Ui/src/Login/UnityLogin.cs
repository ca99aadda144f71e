/*
 * Gives the base login UNITY as the platform and the device's unique identifier as the token. It
 * treats the user as always authenticated and logs that on every check.
 */
using Domain;
using Domain.Repository;
using Garvotor.Logger;
using UnityEngine;
using Assets.Scripts.Domain.Repository;

namespace Login
{
    public class UnityLogin : AbstractBaseLogin
    {
        public UnityLogin(IUserCredentialsRepository userCredentialsRepository, ILoginRepository loginRepository) : base(userCredentialsRepository, loginRepository) { }

        protected override bool IsAuthenticated()
        {
            DLog.Info("UnityLogin -> IsAuthenticated: true");

            return true;
        }

        protected override string GetPlatform()
        {
            return Platform.UNITY.ToString();
        }

        protected override string GetToken()
        {
            return (SystemInfo.deviceUniqueIdentifier);
        }
    }
}
