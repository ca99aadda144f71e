/*
 * Builds a domain Player from a player response using only the wallet's soft currency and the
 * current level; every other number it passes is zero.
 */
using Assets.Scripts.Domain.Model;
using Data.Model.Responses;
using Domain.Mapper;

namespace Data.Mapper
{
    public class PlayerModelMapper : IMapper<PlayerResponse, Player>
    {
        public Player Map(PlayerResponse playerResponse)
        {
            PlayerProgress playerProgress = new PlayerProgress(0, 0, 0, 0);
            PlayerProfile playerProfile = new PlayerProfile(playerResponse.wallet.softCurrency,
                playerResponse.currentLevel, 0, 0);
            PlayerCrown playerCrown = new PlayerCrown(0);
            return new Player(0, playerProgress, playerProfile, playerCrown);
        }
    }
}
