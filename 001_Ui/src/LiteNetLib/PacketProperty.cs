/*
 * Internal byte-backed packet kinds with explicit, non-contiguous codes; changing a value changes
 * the byte used for that kind.
 */
namespace LiteNetLib {
internal enum PacketProperty : byte
{
	None = 0,
	ReliableOrdered = 3,
	AckReliableOrdered = 5,
	Ping = 6,
	Pong = 7,
	ConnectRequest = 8,
	ConnectAccept = 9,
	Disconnect = 10,
	MtuCheck = 15,
	MtuOk = 16
}
}
