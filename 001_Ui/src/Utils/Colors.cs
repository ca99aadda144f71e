/*
 * Fixed colours read by name from UI code; each is built once as a static readonly value, and the
 * three-argument Color constructor gives full opacity.
 */
using UnityEngine;

namespace Utils
{
    /// <summary>
    /// The game's palette for colours set from code.
    /// </summary>
    public static class Colors
    {
        public static readonly Color GenderColor = new Color(0.27f, 0.45f, 0.78f);
        public static readonly Color WrongAge = new Color(0.9f, 0.2f, 0.2f);
        /// <summary>
        /// Own player in blue, the other player in red; the remote red has the same components as
        /// IncorrectAnswer below.
        /// </summary>
        public static readonly Color PlayerLocalColor = new Color(0.2f, 0.55f, 0.95f);
        public static readonly Color PlayerRemoteColor = new Color(0.9f, 0.25f, 0.25f);
        /// <summary>
        /// Rarities run from grey through blue and purple to orange.
        /// </summary>
        public static readonly Color RarityNormalColor = new Color(0.75f, 0.75f, 0.75f);
        public static readonly Color RarityRareColor = new Color(0.2f, 0.5f, 1f);
        public static readonly Color RarityEpicColor = new Color(0.65f, 0.3f, 0.9f);
        public static readonly Color RarityLegendaryColor = new Color(1f, 0.65f, 0.1f);
        public static readonly Color CorrectAnswer = new Color(0.3f, 0.8f, 0.3f);
        public static readonly Color IncorrectAnswer = new Color(0.9f, 0.25f, 0.25f);
        public static readonly Color YellowColor = new Color(1f, 0.85f, 0.2f);
        public static readonly Color DisabledShopItemTextColor = new Color(0.5f, 0.5f, 0.5f);
        public static readonly Color DisabledShopPopUpTextColor = new Color(0.6f, 0.6f, 0.6f);
        /// <summary>
        /// Color is a struct, so a caller that changes a channel of one of these changes only its
        /// own copy, never the palette.
        /// </summary>
        public static readonly Color LabelColor = new Color(0.2f, 0.2f, 0.3f);
        public static readonly Color LabelInvertedColor = Color.white;
    }
}
