namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Where the requested data should be loaded from.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Reads from either the local cache or the network.
        /// </summary>
        ReadCacheOrNetwork,
        /// <summary>
        /// Fetches data from the server, return an error if the data could not be fetched.  No data will 
        /// be provided from the cache
        /// </summary>
        ReadNetworkOnly,
    }

}
