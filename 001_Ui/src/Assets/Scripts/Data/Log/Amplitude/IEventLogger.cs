using System.Collections.Generic;

namespace Assets.Scripts.Data.Log.Amplitude
{
    /// <summary>
    /// Analytics events and user properties.
    /// </summary>
    public interface IEventLogger
    {
        void LogEvent(EventName eventName);
        void LogEventWithData(EventName eventName, IDictionary<string, object> data);
        /// <summary>
        /// Sends one value along with the event, under the event's own name.
        /// </summary>
        void LogEventWithUserData(EventName eventName, string userData);
        void LogUserProperty(UserPropertyName property, string value);
        /// <summary>
        /// Adds the value to the property's current number.
        /// </summary>
        void LogAddUserProperty(UserPropertyName property, int value);
        /// <summary>
        /// Sets every entry as a property grouped under the given name.
        /// </summary>
        void LogUserProperties(UserPropertyName property, IDictionary<string, object> values);
        void LogRevenue(string productId, int quantity, double price);
        void LogUserId(string userId);
    }
}
