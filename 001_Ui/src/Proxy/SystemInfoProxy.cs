/*
 * Exposes Unity's SystemInfo operating system and device model strings through ISystemInfo.
 */
using UnityEngine;

namespace Proxy
{
    public class SystemInfoProxy : ISystemInfo
    {
        public string GetOperatingSystem()
        {
            return SystemInfo.operatingSystem;
        }

        public string GetDeviceModel()
        {
            return SystemInfo.deviceModel;
        }
    }
}
