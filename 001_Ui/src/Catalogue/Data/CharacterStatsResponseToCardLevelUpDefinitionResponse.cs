/*
 * Maps a character stats record to a card level-up definition, carrying over only the level and
 * the coin cost; code, damage and power-up uses are dropped.
 */
using Domain.Mapper;
using Data.Model.Responses;

namespace Catalogue.Data {
	public class CharacterStatsResponseToCardLevelUpDefinitionResponse : IMapper<CharacterStatsDefinitionResponse, CardLevelUpDefinitionResponse> {

		public CharacterStatsResponseToCardLevelUpDefinitionResponse () {
		}

		public CardLevelUpDefinitionResponse Map (CharacterStatsDefinitionResponse input) {
			// Rarity, XP reward and copies required are constants, so every input gives NORMAL
			// rarity, 0 XP and 1 copy.
			return new CardLevelUpDefinitionResponse {
				level = input.level,
				coinsRequired = input.coinsRequired,
				rarity = "NORMAL",
				xpReward = 0,
				copiesRequired = 1
			};
		}
	}
}
