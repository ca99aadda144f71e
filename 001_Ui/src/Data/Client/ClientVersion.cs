namespace Data.Client
{
    /// <summary>
    /// The running client as the server sees it: its normalized platform and its application version.
    /// </summary>
    public class ClientVersion
    {
        public ClientVersion(string platform, string version)
        {
            Platform = platform;
            Version = version;
        }

        public string Platform { get; private set; }

        public string Version { get; private set; }
    }
}
