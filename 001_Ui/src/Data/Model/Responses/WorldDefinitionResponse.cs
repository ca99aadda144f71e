/*
 * Serializable world entry; WorldDefinitionMapper takes the previous world's last level from this
 * startingLevel.
 */
using System;
using UnityEngine;

namespace Data.Model.Responses
{
    [Serializable]
    public class WorldDefinitionResponse
    {
        public int ordinal;
        public int startingLevel;
    }
}
