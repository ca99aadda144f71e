/*
 * Tracks the current user's id and properties, and raises OnUserInfoUpdated after each change.
 * Property updates replace the Properties instance with a merged copy instead of editing it, so a
 * reference read earlier keeps the old values.
 */
using Garvotor.Analytics.Data;

namespace Garvotor.Analytics.User
{
    public class UserInfo
    {
        public UserInfo()
        {
            Id = string.Empty;
            Properties = Properties.Empty;
        }
        
        public string Id {get; private set;}

        public Properties Properties {get; private set;}

        public event UserUpdateEvent OnUserInfoUpdated;

        public void SetUserId(string id)
        {
           Id = id;
           NotifyUpdate(); 
        }

        public void UpdateProperty(string key, object value)
        {
            // Collection-initializer syntax builds a one-entry Properties through its Add method.
            UpdateProperties(new Properties { { key, value } });
            NotifyUpdate();
        }

        public void UpdateProperties(Properties properties)
        {
            Properties = Properties.From(Properties).Merge(properties);
            NotifyUpdate();
        }

        private void NotifyUpdate()
        {
            if (OnUserInfoUpdated != null)
                OnUserInfoUpdated(this);
        }

        public bool ContainsProperty(string property)
        {
            return Properties.ContainsKey(property);
        }
    }
}
