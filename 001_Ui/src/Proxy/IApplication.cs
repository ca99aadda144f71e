/*
 * Application-level calls: quit, read the version and platform strings, and get cheat code info.
 */
namespace Proxy
{
    using Assets.Scripts.Utils;

    public interface IApplication
    {
        void Quit();
        string GetVersion();
        string GetPlatform();
        CheatCodesInfo GetCheatCodesInfo();
    }
}
