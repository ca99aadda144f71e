/*
 * Returns the client platform as a normalized string.
 */
namespace Data.Client {
    public interface IClientPlatformResolver {
        string NormalizeClientPlatform();
    }
}
