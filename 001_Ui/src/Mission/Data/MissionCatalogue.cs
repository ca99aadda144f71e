/*
 * Asset holding the mission list that ScriptableObjectMissionRepository loads from resources.
 */
using UnityEngine;

namespace Mission.Data
{
    public class MissionCatalogue : ScriptableObject
    {
        public MissionDefinition[] Missions;
    }
}
