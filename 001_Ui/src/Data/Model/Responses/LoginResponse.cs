/*
 * Serializable login payload that bundles the player, the user login and tag, the game settings,
 * and definition arrays for bosses, levels, worlds, characters and character stats.
 */
using System;
using UnityEngine;
using Catalogue.Data;

namespace Data.Model.Responses
{
    [Serializable]
    public class LoginResponse
    {
        public PlayerResponse player;
        public UserResponse userLogin;
        public UserTagResponse userTag;
        public BossDefinitionResponse[] bossDefinitions;
        public LevelDefinitionResponse[] levelDefinitions;
        public WorldDefinitionResponse[] worldDefinitions;
        public GameSettingsResponse gameSettings;
        public CharacterDefinitionResponse[] characterDefinitions;
        public CharacterStatsDefinitionResponse[] characterStatsDefinition;
        /// <summary>
        /// Marked Obsolete, yet the arenas array is still part of the payload.
        /// </summary>
        [Obsolete] public ArenaResponse[] arenas;
    }
}
