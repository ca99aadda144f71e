// Stand-in for LiteNetLib: the types that the library's fragment in part 1 names, empty, since nothing calls them.
namespace LiteNetLib
{
    public class NetPeer { }
    public class NetEndPoint { }
}

namespace LiteNetLib.Utils
{
    public class NetDataReader { }
}
