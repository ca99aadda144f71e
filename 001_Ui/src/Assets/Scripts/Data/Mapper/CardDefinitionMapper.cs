/*
 * Maps a character definition response to a CardDefinition of normal rarity, whose unlock level
 * comes from the stored level definitions.
 */
using System.Linq;
using Assets.Scripts.Domain.Model;
using Data.Model.Responses;
using Domain.Mapper;
using Domain.Model.Card;
using Domain.Repository;

namespace Assets.Scripts.Data.Mapper
{
    public class CardDefinitionMapper : IMapper<CharacterDefinitionResponse, CardDefinition>
    {
        private readonly ILevelDefinitionRepository _levelDefinitionRepository;

        public CardDefinitionMapper(ILevelDefinitionRepository levelDefinitionRepository)
        {
            _levelDefinitionRepository = levelDefinitionRepository;
        }

        public CardDefinition Map(CharacterDefinitionResponse character)
        {
            return new CardDefinition(character.code, RarityType.Normal, 0, 1, GetUnlockAtLevel(character.code));
        }

        /// <summary>
        /// Picks the lowest level number whose definition unlocks this card code; FirstOrDefault
        /// gives 0 when none does, and that becomes int.MaxValue. For example, levels 7 and 3 both
        /// unlocking "A" give 3, and no unlocking level gives int.MaxValue.
        /// </summary>
        private int GetUnlockAtLevel(string cardCode)
        {
            var unlockLevel = _levelDefinitionRepository.GetAll()
                .OrderBy(level => level.Level)
                .Where(level => level.HasCharacterToUnlock() && level.CharacterToUnlockCode == cardCode)
                .Select(level => level.Level)
                .FirstOrDefault();

            return unlockLevel == 0 ? int.MaxValue : unlockLevel;
        }

        private static RarityType ToRarityType(string rarity)
        {
            return EnumParser<RarityType>.EnumParseIgnoreCase(rarity);
        }
    }
}
