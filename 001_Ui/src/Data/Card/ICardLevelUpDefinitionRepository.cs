/*
 * Stores card level-up definitions and looks one up by rarity and level, returning Maybe.
 */
using System.Collections.Generic;
using Assets.Scripts.Domain.Model;
using Domain.Model.Card;
using Utils;

namespace Data.Card
{
    public interface ICardLevelUpDefinitionRepository
    {
        void Store(IList<CardLevelUpDefinition> cardLevelUpDefinitions);
        Maybe<CardLevelUpDefinition> Get(RarityType rarity, int level);
    }
}
