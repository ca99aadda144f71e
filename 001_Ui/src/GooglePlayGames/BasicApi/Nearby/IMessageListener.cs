namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// A message listener.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// Invoked when a message is received over the Connection from a remote
        /// endpoint.
        /// </summary>
        /// <param name="remoteEndpointId">The remote endpoint identifer.</param>
        /// <param name="data">The data sent by the remote endpoint.</param>
        /// <param name="isReliableMessage">If set to <c>true</c> is a reliable message.</param>
        void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);

        /// <summary>
        /// Invoked when a remote endpoint has disconnected from the nearby
        /// multiplayer session. Any communication with this peer will now fail.
        /// </summary>
        /// <param name="remoteEndpointId">The identifier of the remote endpoint object which
        /// has disconnected.</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
