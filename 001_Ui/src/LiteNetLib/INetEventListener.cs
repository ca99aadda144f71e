/*
 * Declares the callbacks a network layer raises on peer connection, on disconnection with a reason
 * and socket error code, on network errors, on received data read through a NetDataReader, and on
 * latency updates.
 */
namespace LiteNetLib {
using LiteNetLib.Utils;
public interface INetEventListener
{
	void OnPeerConnected(NetPeer peer);
	void OnPeerDisconnected(NetPeer peer, DisconnectReason disconnectReason, int socketErrorCode);
	void OnNetworkError(NetEndPoint endPoint, int socketErrorCode);
	void OnNetworkReceive(NetPeer peer, NetDataReader reader);
	void OnNetworkLatencyUpdate(NetPeer peer, int latency);
}
}
