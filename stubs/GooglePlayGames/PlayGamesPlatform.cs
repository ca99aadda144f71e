// Stand-in for Google Play Games: the platform is not supported here and no player is signed in.
namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        private static readonly PlayGamesPlatform instance = new PlayGamesPlatform();
        public static PlayGamesPlatform Instance { get { return instance; } }

        public bool IsAuthenticated() { return false; }
        public string GetUserId() { return string.Empty; }
        public string GetServerAuthCode() { return string.Empty; }
    }
}

namespace GooglePlayGames.OurUtils
{
    public static class PlatformUtils
    {
        public static bool Supported { get { return false; } }
    }
}
