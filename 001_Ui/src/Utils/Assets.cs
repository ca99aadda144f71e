/*
 * Wraps Resources.Load and Object.Instantiate so that a missing resource logs a warning and gives
 * null instead of a clone; the Instantiate overloads load by name and pass the result to the
 * matching Clone overload, optionally under a parent Transform.
 */
using UnityEngine;
using Garvotor.Logger;

namespace Utils
{
    /// <summary>
    /// Loads assets and clones them
    /// </summary>
    public static class Assets
    {
        public static T GetAsset<T>(string assetName) where T : Object
        {
            var asset = Resources.Load<T>(assetName);
            // Resources.Load returns null when no resource of type T exists at that path; the null
            // is still returned after the warning.
            if (asset == null)
            {
                DLog.Warning($"Couldn't find asset {assetName}");
            }
            return asset;
        }

        /// <summary>
        /// Clones a preloaded GameObject
        /// </summary>
        public static T Clone<T>(T obj) where T : Object
        {
            return obj == null ? null : Object.Instantiate(obj);
        }

        /// <summary>
        /// Loads, clones and returns a GameObject
        /// </summary>
        public static T Instantiate<T>(string assetName) where T : Object
        {
            var asset = GetAsset<T>(assetName);
            return Clone(asset);
        }

        public static T Clone<T>(T obj, Transform parent) where T : Object
        {
            return obj == null ? null : Object.Instantiate(obj, parent);
        }

        public static T Instantiate<T>(string assetName, Transform parent) where T : Object
        {
            var asset = GetAsset<T>(assetName);
            return Clone(asset, parent);
        }
    }
}
