namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// A discovery callback.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Called when an remote endpoint has been found.
        /// </summary>
        /// <param name="discoveredEndpoint">Details of the discovered endpoint.</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Called when an remote endpoint has been lost. No communication may be performed with
        /// the lost endpoint after this method has been called.
        /// </summary>
        /// <param name="lostEndpointId">The ID of the endpoint that was lost.</param>
        void OnEndpointLost(string lostEndpointId);
    }
}
