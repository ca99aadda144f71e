/*
 * Serialized asset that holds one outline, background and icon color set for each question
 * category, plus a fallback set. OnEnable builds a lookup from three-letter category codes to the
 * serialized sets, for example "SCI" to _science. The category getters read through that lookup,
 * and the default getters read the fallback set directly.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game.PowerUp
{
    [CreateAssetMenu(fileName = "PowerUpButtonColors",
        menuName = "PowerUpButtonColor/Create",
        order = 1)]
    public class PowerUpButtonColors : ScriptableObject
    {
        [SerializeField] private ColorSet _history;
        [SerializeField] private ColorSet _art;
        [SerializeField] private ColorSet _sport;
        [SerializeField] private ColorSet _geography;
        [SerializeField] private ColorSet _entertainment;
        [SerializeField] private ColorSet _science;
        [SerializeField] private ColorSet _default;

        /// <summary>
        /// Unity does not serialize this dictionary, so it stays empty until OnEnable fills it. The
        /// fallback set has no key here and is reached only through the GetDefault methods.
        /// </summary>
        private readonly Dictionary<string, ColorSet> _colors = new Dictionary<string, ColorSet>();

        private void OnEnable()
        {
            _colors["HIS"] = _history;
            _colors["ART"] = _art;
            _colors["SPO"] = _sport;
            _colors["GEO"] = _geography;
            _colors["ENT"] = _entertainment;
            _colors["SCI"] = _science;
        }

        /// <summary>
        /// The category must be one of the six codes registered in OnEnable. Any other string makes
        /// the dictionary indexer throw, and so does null.
        /// </summary>
        public Color GetOutlineColor(string category)
        {
            return _colors[category].Outline;
        }

        public Color GetBackgroundColor(string category)
        {
            return _colors[category].Background;
        }

        public Color GetIconColor(string category)
        {
            return _colors[category].Icon;
        }

        public Color GetDefaultOutlineColor()
        {
            return _default.Outline;
        }

        public Color GetDefaultBackgroundColor()
        {
            return _default.Background;
        }

        public Color GetDefaultIconColor()
        {
            return _default.Icon;
        }

        [System.Serializable]
        private struct ColorSet
        {
            public Color Outline;
            public Color Background;
            public Color Icon;
        }
    }
}
