using System.Collections.Generic;
using UnityEngine;

namespace Garvotor.UITester
{
    /// <summary>
    /// Finds GameObjects by path pattern (see WaitFor), walking the scene from its roots in
    /// hierarchy order.
    /// </summary>
    internal static class ScenePath
    {
        /// <summary>
        /// The first matching object, or null. With activeOnly, only objects active in the
        /// hierarchy count.
        /// </summary>
        public static GameObject Find(string pattern, bool activeOnly)
        {
            string[] parts = pattern.Split('/');
            List<int> start = Expand(parts, new List<int> { 0 });
            foreach (GameObject root in EngineLoop.RootObjects)
            {
                GameObject hit = Find(root.transform, parts, start, activeOnly);
                if (hit != null) return hit;
            }
            return null;
        }

        /// <summary>
        /// states are the pattern parts that this node may match.
        /// </summary>
        private static GameObject Find(Transform node, string[] parts, List<int> states, bool activeOnly)
        {
            if (activeOnly && !node.gameObject.activeSelf) return null;
            var next = new List<int>();
            foreach (int s in states)
            {
                if (s == parts.Length) continue;
                if (parts[s] == "**") next.Add(s);
                else if (parts[s] == "*" || parts[s] == node.name) next.Add(s + 1);
            }
            if (next.Count == 0) return null;
            next = Expand(parts, next);
            if (next.Contains(parts.Length)) return node.gameObject;
            for (int i = 0; i < node.childCount; i++)
            {
                GameObject hit = Find(node.GetChild(i), parts, next, activeOnly);
                if (hit != null) return hit;
            }
            return null;
        }

        /// <summary>
        /// Adds the part after each "**", since "**" may match no level.
        /// </summary>
        private static List<int> Expand(string[] parts, List<int> states)
        {
            for (int i = 0; i < states.Count; i++)
            {
                int s = states[i];
                if (s < parts.Length && parts[s] == "**" && !states.Contains(s + 1)) states.Add(s + 1);
            }
            return states;
        }
    }
}
