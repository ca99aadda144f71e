/*
 * Serves missions and their display assets from the catalogue asset, looking each one up by its
 * Ordinal field rather than its position in the array.
 */
using System.Linq;
using Garvotor.Mission.Presentation;
using Mission.Domain;
using Mission.Domain.Service;
using UnityEngine;
using Utils;

namespace Mission.Data
{
    /// <summary>
    /// The mission catalogue, loaded once from the resource Missions/MissionCatalogue.
    /// </summary>
    public class ScriptableObjectMissionRepository : IMissionRepository, IMissionAssetsRepository
    {
        private const string CataloguePath = "Missions/MissionCatalogue";

        private readonly MissionDefinition[] _missions;

        public ScriptableObjectMissionRepository()
        {
            var catalogue = Resources.Load<MissionCatalogue>(CataloguePath);
            // A missing asset or an unset list becomes an empty array, so every lookup then
            // returns None instead of throwing.
            _missions = catalogue != null && catalogue.Missions != null ? catalogue.Missions : new MissionDefinition[0];
        }

        public Maybe<IMission> Get(int ordinal)
        {
            return Find(ordinal).Map(mission => (IMission) mission);
        }

        public Maybe<IMissionAssets> GetAssets(int ordinal)
        {
            return Find(ordinal).Map(mission => (IMissionAssets) mission);
        }

        private Maybe<MissionDefinition> Find(int ordinal)
        {
            // The first entry with a matching Ordinal wins, so a duplicated ordinal hides the
            // later entries; no match gives None.
            return _missions.Where(mission => mission.Ordinal == ordinal).FirstOrNone();
        }
    }
}
