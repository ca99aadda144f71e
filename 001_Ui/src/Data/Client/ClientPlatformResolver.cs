using Login;
using UnityEngine;

namespace Data.Client
{
    /// <summary>
    /// Names the runtime platform with the login platform names: ANDROID, IOS, or UNITY for anything else
    /// (editor, desktop).
    /// </summary>
    public class ClientPlatformResolver : IClientPlatformResolver
    {
        private readonly RuntimePlatform _runtimePlatform;

        public ClientPlatformResolver(RuntimePlatform runtimePlatform)
        {
            _runtimePlatform = runtimePlatform;
        }

        public string NormalizeClientPlatform()
        {
            switch (_runtimePlatform)
            {
                case RuntimePlatform.Android:
                    return Platform.ANDROID.ToString();
                case RuntimePlatform.IPhonePlayer:
                    return Platform.IOS.ToString();
                default:
                    return Platform.UNITY.ToString();
            }
        }
    }
}
