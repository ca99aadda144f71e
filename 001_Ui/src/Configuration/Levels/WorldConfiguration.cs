/*
 * A ScriptableObject asset, created from the Levels/World menu, that holds as public fields a
 * world's ordinal, level background prefab, menu background image, title and background music id.
 */
using UnityEngine;
using Sound;
using UnityEngine.UI;

namespace Configuration.Levels {
	[CreateAssetMenu(fileName = "World", menuName = "Levels/World", order = 2)]
	public class WorldConfiguration : ScriptableObject  {
	
		public int Ordinal;
		public GameObject LevelBackground;
		public Image MenuBackground;
		public string Title;
		public SoundsId BackgroundMusic;
    }
}
