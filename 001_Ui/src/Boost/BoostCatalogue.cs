/*
 * A Unity asset listing the boost definitions that the definition repository loads.
 */
using UnityEngine;

namespace Boost
{
    public class BoostCatalogue : ScriptableObject
    {
        public BoostDefinition[] Boosts;
    }
}
