/*
 * Caches level-up definitions by a rarity-and-level key, so a lookup is one dictionary hit instead
 * of a scan of the list; Store fills the cache and Get answers from it.
 */
using System.Collections.Generic;
using Assets.Scripts.Domain.Model;
using Data.Card;
using Domain.Model.Card;
using Utils;

namespace Assets.Scripts.Data.Card
{
    /// <summary>
    /// Level-up definitions keyed by rarity and level; a later definition for the same pair replaces an
    /// earlier one.
    /// </summary>
    public class CardLevelUpDefinitionRepository : ICardLevelUpDefinitionRepository
    {
        private readonly Dictionary<string, CardLevelUpDefinition> _definitions = new Dictionary<string, CardLevelUpDefinition>();

        public void Store(IList<CardLevelUpDefinition> cardLevelUpDefinitions)
        {
            // Store replaces the whole set, so a definition missing from the new list can no
            // longer be found.
            _definitions.Clear();
            foreach (var definition in cardLevelUpDefinitions)
                _definitions[Key(definition.Rarity, definition.Level)] = definition;
        }

        public Maybe<CardLevelUpDefinition> Get(RarityType rarity, int level)
        {
            CardLevelUpDefinition definition;
            return _definitions.TryGetValue(Key(rarity, level), out definition)
                ? Maybe<CardLevelUpDefinition>.Some(definition)
                : Maybe<CardLevelUpDefinition>.None();
        }

        private static string Key(RarityType rarity, int level)
        {
            // The enum concatenates as its member name, so Rare and level 3 give the key "Rare/3".
            return rarity + "/" + level;
        }
    }
}
