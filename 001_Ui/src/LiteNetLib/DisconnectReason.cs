/*
 * Enumerates why a peer connection ended; values run from 0 to 6 in declared order.
 */
namespace LiteNetLib {
public enum DisconnectReason
{
	StopCalled,
	SocketReceiveError,
	ConnectionFailed,
	Timeout,
	SocketSendError,
	RemoteConnectionClose,
	DisconnectPeerCalled
}
}
