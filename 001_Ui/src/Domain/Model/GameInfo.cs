/*
 * Immutable client details. The constructor takes platform before operatingSystem, the reverse of
 * the field order, so positional arguments must follow the parameter order.
 */
namespace Domain.Model
{
    public class GameInfo
    {
        public readonly string BundleVersion;
        public readonly string OperatingSystem;
        public readonly string Platform;

        public GameInfo(string bundleVersion, string platform, string operatingSystem)
        {
            BundleVersion = bundleVersion;
            Platform = platform;
            OperatingSystem = operatingSystem;
        }
    }
}
