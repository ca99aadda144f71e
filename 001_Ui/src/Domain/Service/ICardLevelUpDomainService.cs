/*
 * Checks whether a card at a level has a next level, and gets its level-up definition.
 */
using Domain.Model.Card;
using Utils;

namespace Domain.Service
{
    public interface ICardLevelUpDomainService
    {
        bool HasNextLevel(string code, int level);
        Maybe<CardLevelUpDefinition> Get(string cardCode, int level);
    }
}
