/*
 * A ScriptableObject asset, created from the editor menu, that holds the list of arena
 * configurations and answers lookups by arena code. Every getter goes through Get. Get takes the
 * first entry whose code equals the requested one by ordinal, case-sensitive comparison and throws
 * if there is none. Store refuses a configuration whose code is already present, which keeps codes
 * unique. Remove deletes entries by reference.
 */
using System;
using System.Collections.Generic;
using Data;
using Sound;
using UnityEngine;

namespace Configuration {
	[CreateAssetMenu(fileName = "ArenaConfiguration", menuName = "ArenaConfiguration/Create", order = 1)]
	public class ArenaConfigurationRepository : ScriptableObject, IArenaConfigRepository {
	
		[SerializeField]
		private List<ArenaConfigurationPersistence> _arenaConfigurations
			= new List<ArenaConfigurationPersistence>();
	
		public string GetArenaAssetPathByCode(string arenaCode) {
			return Get(arenaCode).ArenaPrefabPath;
		}

		public string GetArenaThumbnailPathByCode(string arenaCode) {
			return Get(arenaCode).ThumbnailPrefabPath;
		}

		public string GetTitleLocalizationKeyByCode(string arenaCode) {
			return Get(arenaCode).LocalizationTitleKey;
		}

		public List<ArenaConfigurationPersistence> GetAll() {
			// Returns a copy of the list, so callers cannot add or remove entries this way; the
			// entry objects themselves are still shared.
			return new List<ArenaConfigurationPersistence>(_arenaConfigurations);
		}

		public void Store(ArenaConfigurationPersistence arenaConfigurationToAdd) {
			ValidateConfiguration(arenaConfigurationToAdd);
			_arenaConfigurations.Add(arenaConfigurationToAdd);
		}

		private void ValidateConfiguration(ArenaConfigurationPersistence arenaConfigurationToAdd) {
			// For example, storing a second entry coded "desert" throws even if all its other
			// fields differ.
			bool duplicatedArena = _arenaConfigurations.Exists(ArenaWithCode(arenaConfigurationToAdd.ArenaCode));
			if (duplicatedArena) {
				throw new Exception("Cannot add duplicated arena codes.");
			}
		}
		
		public void Remove(ArenaConfigurationPersistence arenaConfigurationPersistence) {
			// The class does not override equality, so only the exact stored instance is removed;
			// an instance that is not in the list is ignored.
			_arenaConfigurations.Remove(arenaConfigurationPersistence);
		}

		public Sprite GetIconByCode(string arenaCode) {
			return Get(arenaCode).ArenaIcon;
		}

		private ArenaConfigurationPersistence Get(string arenaCode) {
			var arenaConfiguration = _arenaConfigurations.Find(ArenaWithCode(arenaCode));
			if (arenaConfiguration == null) {
				throw new Exception("Arena with code: " + arenaCode + " is not configured in ArenaConfigurationRepository");
			}
			return arenaConfiguration;
		}

		private static Predicate<ArenaConfigurationPersistence> ArenaWithCode(string arenaCode) {
			// Comparing any code with a null arenaCode gives false, so Get(null) finds nothing and
			// throws the not-configured exception.
			return arenaConfiguration => arenaConfiguration.ArenaCode.Equals(arenaCode);
		}

		public SoundsId GetArenaMusicIdByCode(string arenaCode)
		{
			return Get(arenaCode).MusicId;
		}
	}
}
