/*
 * Loads two sets of textures from Resources folders on first use and looks them up by asset name.
 * Each dictionary is built on its first request and then reused for as long as the static class
 * lives. A code with no matching texture makes the dictionary indexer throw KeyNotFoundException.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Ui.Widgets
{
    public static class CardViewUtils
    {
        private const string TokenImagePath = "Textures/Tokens";
        private const string PopUpTokenImagePath = "Textures/TokensPopUp";

        private static Dictionary<string, Texture> _tokenTextures;
        private static Dictionary<string, Texture> _popUpTokenTextures;

        public static Texture GetCardTexture(string code)
        {
            if (_tokenTextures == null)
            {
                _tokenTextures = LoadCardTextures();
            }
            // The lookup is by exact, case-sensitive asset name.
            return _tokenTextures[code];
        }

        private static Dictionary<string, Texture> LoadCardTextures()
        {
            var spritePortraits = Resources.LoadAll<Texture>(TokenImagePath);
            // ToDictionary throws ArgumentException if two textures in the folder share a name.
            return spritePortraits.ToDictionary(sprite => sprite.name);
        }

        public static Texture GetPopUpTexture(string code)
        {
            if (_popUpTokenTextures == null)
            {
                _popUpTokenTextures = LoadPopUpTextures();
            }
            return _popUpTokenTextures[code];
        }

        private static Dictionary<string, Texture> LoadPopUpTextures()
        {
            var spritePortraits = Resources.LoadAll<Texture>(PopUpTokenImagePath);
            return spritePortraits.ToDictionary(sprite => sprite.name);
        }
    }
}
