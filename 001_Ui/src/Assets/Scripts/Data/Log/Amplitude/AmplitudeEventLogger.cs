/*
 * Maps each logging call onto one Amplitude SDK call, turning enum names into strings. The
 * constructor initializes the shared SDK instance with the key, so a logger must be built before
 * anything is logged through it.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Data.Log.Amplitude
{
    /// <summary>
    /// Sends analytics to Amplitude. The SDK's class shares its name with this namespace, hence
    /// global::.
    /// </summary>
    public class AmplitudeEventLogger : IEventLogger
    {
        private readonly global::Amplitude _amplitude;

        public AmplitudeEventLogger(string apiKey)
        {
            _amplitude = global::Amplitude.Instance;
            _amplitude.init(apiKey);
        }

        public void LogEvent(EventName eventName)
        {
            _amplitude.logEvent(eventName.ToString());
        }

        public void LogEventWithData(EventName eventName, IDictionary<string, object> data)
        {
            _amplitude.logEvent(eventName.ToString(), data);
        }

        public void LogEventWithUserData(EventName eventName, string userData)
        {
            // The value is keyed by the event's own name, e.g. DialogCloud with "x" sends
            // {"DialogCloud": "x"}.
            _amplitude.logEvent(eventName.ToString(), new Dictionary<string, object> {{eventName.ToString(), userData}});
        }

        public void LogUserProperty(UserPropertyName property, string value)
        {
            _amplitude.setUserProperty(property.ToString(), value);
        }

        public void LogAddUserProperty(UserPropertyName property, int value)
        {
            _amplitude.addUserProperty(property.ToString(), value);
        }

        public void LogUserProperties(UserPropertyName property, IDictionary<string, object> values)
        {
            foreach (var entry in values)
            {
                // Each key is prefixed with the property's member name and a dot, e.g. PlayerDeck
                // with key "slot1" sets "PlayerDeck.slot1".
                _amplitude.setUserProperty(property + "." + entry.Key, entry.Value);
            }
        }

        public void LogRevenue(string productId, int quantity, double price)
        {
            _amplitude.logRevenue(productId, quantity, price);
        }

        public void LogUserId(string userId)
        {
            _amplitude.setUserId(userId);
        }
    }
}
