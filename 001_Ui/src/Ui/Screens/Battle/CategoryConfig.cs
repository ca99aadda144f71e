/*
 * Serializable per-category visual settings, holding a name, three sprite variants, and foreground
 * and background colours.
 */
using System;
using UnityEngine;

namespace Ui.Screens.Battle
{
    [Serializable]
    public class CategoryConfig
    {
        public string Name;
        public Sprite Image;
        public Sprite ImageWithUnit;
        public Sprite ImageWithSuper;
        public Color ForegroundColor;
        public Color BackgroundColor;
    }
}
