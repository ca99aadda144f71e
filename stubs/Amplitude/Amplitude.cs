// Stand-in for the Amplitude analytics SDK: records what it is given and prints it to the log; nothing is sent.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AmplitudeEvent
{
    public readonly string Name;
    public readonly IDictionary<string, object> Properties;

    public AmplitudeEvent(string name, IDictionary<string, object> properties)
    {
        Name = name;
        Properties = properties ?? new Dictionary<string, object>();
    }

    public override string ToString()
    {
        return Name + (Properties.Count == 0 ? "" : " {" + string.Join(", ", Properties.Select(p => p.Key + "=" + p.Value).ToArray()) + "}");
    }
}

public class Amplitude
{
    private static Amplitude _instance;
    public static Amplitude Instance { get { return _instance ?? (_instance = new Amplitude()); } }

    public string ApiKey { get; private set; }
    public string UserId { get; private set; }
    /// <summary>
    /// Events and UserProperties keep everything logged in memory for inspection, and nothing here
    /// ever clears them; the Amplitude SDK offers no such public lists.
    /// </summary>
    public readonly List<AmplitudeEvent> Events = new List<AmplitudeEvent>();
    public readonly Dictionary<string, object> UserProperties = new Dictionary<string, object>();

    public void init(string apiKey)
    {
        ApiKey = apiKey;
    }

    public void logEvent(string eventName)
    {
        logEvent(eventName, null);
    }

    public void logEvent(string eventName, IDictionary<string, object> properties)
    {
        Record(new AmplitudeEvent(eventName, properties == null ? null : new Dictionary<string, object>(properties)));
    }

    public void setUserId(string userId)
    {
        UserId = userId;
        Debug.Log("[Amplitude] user id " + userId);
    }

    public void setUserProperty(string property, object value)
    {
        UserProperties[property] = value;
        Debug.Log("[Amplitude] user property " + property + "=" + value);
    }

    public void addUserProperty(string property, int value)
    {
        object current;
        setUserProperty(property, (UserProperties.TryGetValue(property, out current) && current is int ? (int)current : 0) + value);
    }

    public void logRevenue(string productId, int quantity, double price)
    {
        Record(new AmplitudeEvent("revenue_amount", new Dictionary<string, object>
        {
            {"productId", productId}, {"quantity", quantity}, {"price", price}
        }));
    }

    private void Record(AmplitudeEvent amplitudeEvent)
    {
        Events.Add(amplitudeEvent);
        Debug.Log("[Amplitude] " + amplitudeEvent);
    }
}
