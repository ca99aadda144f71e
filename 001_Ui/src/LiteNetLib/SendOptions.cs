/*
 * Send delivery options; the only member, ReliableOrdered, is 0, which is also the enum's default
 * value.
 */
namespace LiteNetLib {
public enum SendOptions
{
	ReliableOrdered = 0
}
}
