/*
 * Setup contract with a single parameterless Initialize call.
 */
namespace Notification
{
    public interface INotificationInitializer
    {
        void Initialize();
    }
}
