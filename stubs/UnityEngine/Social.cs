// Stand-in for the Unity engine: Social (no platform signs in here), and the namespaces only imported.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile { string userName { get; } string id { get; } }
    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
    class LocalUser : ILocalUser
    {
        public string userName { get { return ""; } }
        public string id { get { return ""; } }
        public bool authenticated { get { return false; } }
        public void Authenticate(Action<bool> callback) { EngineLoop.Post(() => callback(false)); }
    }
}

namespace UnityEngine
{
    public sealed class Social
    {
        static readonly SocialPlatforms.ILocalUser user = new SocialPlatforms.LocalUser();
        public static SocialPlatforms.ILocalUser localUser { get { return user; } }
    }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok, NotInitialized, AnalyticsDisabled }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class FormerlySerializedAsAttribute : Attribute
    {
        public FormerlySerializedAsAttribute(string oldName) { this.oldName = oldName; }
        public string oldName { get; private set; }
    }
}
