/*
 * Signs in through Google Play Games by filling in the hooks the shared login flow calls: the
 * platform name, the server auth code as token, the player id and whether the player is signed in.
 * The flow reads the token and id only after IsAuthenticated returns true.
 */
using Assets.Scripts.Domain.Repository;
using Domain.Repository;
using Garvotor.Logger;
using GooglePlayGames;

namespace Login
{
    /// <summary>
    /// Login through Google Play Games: its signed-in player is linked, with the server auth code as
    /// the token.
    /// </summary>
    public class AndroidLogin : AbstractBaseLogin
    {
        public AndroidLogin(IUserCredentialsRepository userCredentialsRepository, ILoginRepository loginRepository) : base(userCredentialsRepository, loginRepository) { }

        protected override string GetPlatform()
        {
            return Platform.ANDROID.ToString();
        }

        protected override string GetToken()
        {
            return PlayGamesPlatform.Instance.GetServerAuthCode();
        }

        /// <summary>
        /// Replaces the base default, which would reuse the auth code as the id, with the Play
        /// Games player id.
        /// </summary>
        protected override string GetLocalUserId()
        {
            return PlayGamesPlatform.Instance.GetUserId();
        }

        protected override bool IsAuthenticated()
        {
            var authenticated = PlayGamesPlatform.Instance.IsAuthenticated();
            DLog.Info("AndroidLogin -> IsAuthenticated: " + authenticated);
            return authenticated;
        }
    }
}
