using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.Native;
using GooglePlayGames.Native.PInvoke;
using System;

namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);

    /// <summary>
    /// Holds the platform-dependent calls. The IntPtr parameters are native API client handles, so
    /// they must stay valid for the whole call and until its callback runs.
    /// </summary>
    internal interface IClientImpl
    {
        TokenClient CreateTokenClient(bool reset);

        PlatformConfiguration CreatePlatformConfiguration(
            PlayGamesClientConfiguration clientConfig);

        /// <summary>
        /// Requests the player stats from the server.  
        /// The callback parameter will be passed the
        /// response status as well as the player stats object.
        /// </summary>
        void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);

        /// <summary>
        /// Provide the desired placement of popup views provided by the Google Play games services SDK
        /// relative to the game's window view
        /// </summary>
        /// <param name="gravity">Choose one from <seealso cref="GooglePlayGames.BasicApi.Gravity"/></param>
        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);
    }
}
