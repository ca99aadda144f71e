/*
 * Serializes a rarity-to-color dictionary through a list. The list is rebuilt from the entries
 * before serializing, and the entries are restored from it after deserializing.
 */
using System.Collections.Generic;
using Assets.Scripts.Domain.Model;
using UnityEngine;

namespace Ui.Screens.Deck.View
{
    [System.Serializable]
    public class RarityTypeSolidColorDictionary : Dictionary<RarityType, Color>, ISerializationCallbackReceiver
    {
        [SerializeField] private List<RarityCardColors> _list;

        /// <summary>
        /// Seeds every rarity with new Color(), which is all zero, so each key exists before
        /// deserialization.
        /// </summary>
        public RarityTypeSolidColorDictionary()
        {
            _list = new List<RarityCardColors>();
            Add(RarityType.Normal, new Color());
            Add(RarityType.Rare, new Color());
            Add(RarityType.Epic, new Color());
            Add(RarityType.Legendary, new Color());
        }

        public void OnBeforeSerialize()
        {
            _list.Clear();
            foreach (var pair in this)
            {
                RarityCardColors rarityCardColors = new RarityCardColors()
                {
                    RarityType = pair.Key,
                    Color = pair.Value
                };
                
                _list.Add(rarityCardColors);
            }
            
        }

        public void OnAfterDeserialize()
        {
            // The indexer overwrites the seeded colors; if a rarity is repeated in the list, its
            // last entry wins.
            _list.ForEach(colors => this[colors.RarityType] = colors.Color);
        }
    }
}
