/*
 * Forwards key-value preference reads and writes to Unity's static PlayerPrefs API, so dependent
 * code talks to IPlayerPrefs instead of to Unity directly.
 */
using Domain.Repository;
using UnityEngine;

namespace Data
{
    public class UnityPlayerPrefs : IPlayerPrefs
    {
        public UnityPlayerPrefs(){}
        /// <summary>
        /// Writes go to Unity's preference store; Unity persists them on PlayerPrefs.Save or on a
        /// normal application quit, and this class never calls Save.
        /// </summary>
        public void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }

        public void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public void SetFloat(string key, float value)
        {
            PlayerPrefs.SetFloat(key, value);
        }

        /// <summary>
        /// Unity returns defaultValue when the key is absent, so callers need no HasKey check
        /// before a read.
        /// </summary>
        public string GetString(string key, string defaultValue)
        {
            return PlayerPrefs.GetString(key, defaultValue);
        }

        public int GetInt(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public float GetFloat(string key, float defaultValue)
        {
            return PlayerPrefs.GetFloat(key, defaultValue);
        }

        public bool HasKey(string key)
        {
            return PlayerPrefs.HasKey(key);
        }

        public void DeleteKey(string key)
        {
            PlayerPrefs.DeleteKey(key);
        }

    }
}
