// Stand-in for the Unity engine: Social (no platform signs anyone in here), and the namespaces only imported.
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser { bool authenticated { get; } }
    class LocalUser : ILocalUser { public bool authenticated { get { return false; } } }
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
    public enum AnalyticsResult { Ok }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}
