/*
 * Implements IApplication and IUrlOpener by calling Unity's Application and the .NET Uri class
 * directly, so callers depend on the interfaces rather than on the engine's static class.
 */
using System;
using Assets.Scripts.Utils;
using UnityEngine;

namespace Proxy
{
    /// <summary>
    /// Passes application calls to Unity's Application. Cheat codes are all off.
    /// </summary>
    public class ApplicationProxy : IApplication, IUrlOpener
    {
        /// <summary>
        /// Created once with the proxy, so every GetCheatCodesInfo call returns this same object.
        /// </summary>
        private readonly CheatCodesInfo _cheatCodesInfo = new CheatCodesInfo();

        public void Quit()
        {
            Application.Quit();
        }

        public string GetVersion()
        {
            return Application.version;
        }

        public string GetPlatform()
        {
            return Application.platform.ToString();
        }

        public CheatCodesInfo GetCheatCodesInfo()
        {
            return _cheatCodesInfo;
        }

        public void OpenUrl(string url)
        {
            Application.OpenURL(url);
        }

        public string EscapeUrl(string fragment)
        {
            // EscapeDataString percent-encodes reserved characters; for example, a space becomes
            // %20.
            return Uri.EscapeDataString(fragment);
        }
    }
}
