/*
 * Serializable pairing of a rarity with a Unity Color, for editing per-rarity colors in the
 * inspector.
 */
namespace Ui.Screens.Deck.View
{
    using UnityEngine;
    using System;
    using Assets.Scripts.Domain.Model;

    [Serializable]
    public struct RarityCardColors
    {
        public RarityType RarityType;
        public Color Color;
    }
}
