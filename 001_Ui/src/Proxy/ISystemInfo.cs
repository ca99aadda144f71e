/*
 * Reports the operating system and the device model as strings.
 */
namespace Proxy
{
    public interface ISystemInfo
    {
        string GetOperatingSystem();
        string GetDeviceModel();
    }
}
