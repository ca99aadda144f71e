using System.IO;

namespace Assets.Scripts.Utils
{
    /// <summary>
    /// Settings kept as files in the persistent data folder.
    /// </summary>
    public static class DataStorageUtil
    {
        /// <summary>
        /// Holds the game server's base address (e.g. http://127.0.0.1:8080/) on its first line.
        /// </summary>
        public const string RestUrlFileName = "rest_url.txt";

        /// <summary>
        /// Reads the game server's address; a missing, empty or non-http file fails here, before any
        /// request is built.
        /// </summary>
        public static string LoadRestUrl(string persistentDataPath)
        {
            var path = Path.Combine(persistentDataPath, RestUrlFileName);
            if (!File.Exists(path))
                throw new FileNotFoundException("The game server address is not set: write it to " + path, path);

            var url = File.ReadAllText(path).Trim();
            System.Uri uri;
            if (!System.Uri.TryCreate(url, System.UriKind.Absolute, out uri) ||
                (uri.Scheme != "http" && uri.Scheme != "https"))
                throw new InvalidDataException("Not an http(s) address in " + path + ": '" + url + "'");

            return url;
        }
    }
}
