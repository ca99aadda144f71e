/*
 * Lets Unity serialize a rarity-to-gradient dictionary by mirroring it in a serialized list.
 * Before serializing, the list is rebuilt from the dictionary entries. After deserializing, each
 * list entry is written back into the dictionary.
 */
using System.Collections.Generic;
using Assets.Scripts.Domain.Model;
using UnityEngine;

namespace Ui.Screens.Deck.View
{
    [System.Serializable]
    public class RarityTypeGradientDictionary : Dictionary<RarityType, Gradient>, ISerializationCallbackReceiver
    {
        [SerializeField]
        private List<RarityCardGradientColors> _list = new List<RarityCardGradientColors>();

        /// <summary>
        /// Seeds all four rarities with empty gradients, so every rarity has a key even if the list
        /// lacks it.
        /// </summary>
        public RarityTypeGradientDictionary()
        {
            Add(RarityType.Normal, new Gradient());
            Add(RarityType.Rare, new Gradient());
            Add(RarityType.Epic, new Gradient());
            Add(RarityType.Legendary, new Gradient());
        }

        public void OnBeforeSerialize()
        {
            _list.Clear();
            foreach (var pair in this)
            {
                RarityCardGradientColors rarityCardColors = new RarityCardGradientColors()
                {
                    RarityType = pair.Key,
                    Gradient = pair.Value
                };
                
                _list.Add(rarityCardColors);
            }
        }

        public void OnAfterDeserialize()
        {
            // Uses the indexer rather than Add, so entries overwrite the seeded defaults and a
            // repeated rarity in the list ends up with its last gradient.
            _list.ForEach(colors => this[colors.RarityType] = colors.Gradient);
        }
    }
}
