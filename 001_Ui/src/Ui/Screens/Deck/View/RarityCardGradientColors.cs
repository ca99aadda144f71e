/*
 * Serializable pairing of a rarity with a Unity Gradient; it is the gradient counterpart of
 * RarityCardColors.
 */
namespace Ui.Screens.Deck.View
{
    using System;
    using UnityEngine;
    using Assets.Scripts.Domain.Model;

    [Serializable]
    public struct RarityCardGradientColors
    {
        public RarityType RarityType;
        public Gradient Gradient;
    }
}
