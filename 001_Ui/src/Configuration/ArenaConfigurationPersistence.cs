/*
 * A serializable record of one arena's setup: its code, title localization key, arena and
 * thumbnail prefabs with their paths, an icon and a music id. The constructor assigns each value
 * through a private setter. The setters reject null or empty strings and null objects with
 * ArgumentException, so an instance built in code has every reference set. Unity's serializer
 * writes the backing fields directly and skips these setters.
 */
using System;
using Sound;
using UnityEngine;

namespace Configuration {
	[Serializable]
	public class ArenaConfigurationPersistence  {

		[SerializeField] 
		private string _arenaCode;

		[SerializeField] 
		private string _localizationTitleKey;

		/// <summary>
		/// The arena prefab is kept both as a direct object reference and as a separate path
		/// string; the repository's path lookups return only the path.
		/// </summary>
		[SerializeField]
		private GameObject _arenaPrefab;
		[SerializeField]
		private string _arenaPrefabPath;

		[SerializeField]
		private GameObject _thumbnailPrefab;
		[SerializeField] 
		private string _thumbnailPrefabPath;

		[SerializeField]
		private Sprite _arenaIcon;

		[SerializeField]
		private SoundsId _musicId;
	
		/// <summary>
		/// Assignments run in parameter order, so the first invalid argument decides which
		/// exception is thrown; for example, an empty arenaCode throws before any other argument is
		/// checked.
		/// </summary>
		public ArenaConfigurationPersistence(string arenaCode,
		                                     string localizationTitleKey,
		                                     GameObject arenaPrefab,
		                                     string arenaPrefebPath, GameObject thumbnailPrefab,
		                                     string thumbnailPrefabPath,
		                                     Sprite arenaIcon,
		                                     SoundsId musicId) {
			ArenaCode = arenaCode;
			LocalizationTitleKey = localizationTitleKey;
			ArenaPrefab = arenaPrefab;
			ArenaPrefabPath = arenaPrefebPath;
			ThumbnailPrefab = thumbnailPrefab;
			ThumbnailPrefabPath = thumbnailPrefabPath;
			ArenaIcon = arenaIcon;
			MusicId = musicId;
		}
	
		public string ArenaCode {
			get { return _arenaCode; }
			private set {
				// IsNullOrEmpty lets a whitespace-only code such as " " through.
				if (string.IsNullOrEmpty(value)) {
					throw new ArgumentException("ArenaCode is not nullable");
				}
				_arenaCode = value;
			}
		}

		public string LocalizationTitleKey {
			get { return _localizationTitleKey; }
			private set {
				if (string.IsNullOrEmpty(value)) {
					throw new ArgumentException("InternationalizableTitleKey is not nullable");
				}
				_localizationTitleKey = value;
			}
		}

		public GameObject ArenaPrefab {
			get { return _arenaPrefab; }
			private set {
				// This comparison uses UnityEngine.Object's overloaded ==, so a destroyed object
				// also counts as null.
				if (value == null) {
					throw new ArgumentException("ArenaPrefab is not nullable");
				}
				_arenaPrefab = value;
			}
		}

		public GameObject ThumbnailPrefab {
			get { return _thumbnailPrefab; }
			private set {
				if (value == null) {
					throw new ArgumentException("ArenaThumbnail is not nullable");
				}
				_thumbnailPrefab = value;
			}
		}

		public string ThumbnailPrefabPath {
			get { return _thumbnailPrefabPath;}
			private set {
				if (string.IsNullOrEmpty(value)) {
					throw new ArgumentException("ThumbnailPrefabPath is not nullable");
				}
				_thumbnailPrefabPath = value;
			}
		}

		public string ArenaPrefabPath {
			get { return _arenaPrefabPath;}
			private set {
				if (string.IsNullOrEmpty(value)) {
					throw new ArgumentException("ArenaPrefabPath is not nullable");
				}
				_arenaPrefabPath = value;
			}
		}

		public Sprite ArenaIcon {
			get { return _arenaIcon; }
			private set {
				if (value == null) {
					throw new ArgumentException("ArenaIcon is not nullable");
				}
				_arenaIcon = value;
			}
		}

		/// <summary>
		/// MusicId has no check, so any enum value, including the default, is accepted.
		/// </summary>
		public SoundsId MusicId
		{
			get { return _musicId; }
			private set { _musicId = value; }
		}
	}
}
