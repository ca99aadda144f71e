/*
 * Factory methods for the mappers that turn responses and data models into domain models and back.
 * Each call returns a new instance, and the module holds no state. Two of these mappers take
 * another mapper as input: the rating result mapper uses the player mapper, and the purchase
 * mapper uses the coin reward mapper, so the caller has to obtain those first.
 */
using Assets.Scripts.Data.Mapper;
using Data.Mapper;
using Data.Model.Responses;
using Domain.Mapper;
using Domain.Model;
using Domain.Model.Shop;


namespace Injection.Module
{

    public class MapperModule
    {

        public MapperModule()
        {
        }

        public QuestionMapper ProvideQuestionMapper()
        {
            return new QuestionMapper();
        }

        public PlayerModelMapper ProvidePlayerModelMapper()
        {
            return new PlayerModelMapper();
        }

        public DeckToUpdateDeckRequestMapper ProvideDeckToUpdateDeckRequestMapper()
        {
            return new DeckToUpdateDeckRequestMapper();
        }

        /// <summary>
        /// Takes the player mapper instead of creating one, so the caller decides whether that
        /// instance is shared.
        /// </summary>
        public UpdateRatingModelToRatingUpdateResultMapper ProvideUpdateRatingModelToRatingUpdateResultMapper(
            PlayerModelMapper playerMapper)
        {
            return new UpdateRatingModelToRatingUpdateResultMapper(playerMapper);
        }

        /// <summary>
        /// Returned as the generic IMapper interface, so consumers depend only on the response and
        /// result types.
        /// </summary>
        public IMapper<PurchaseResponse, PurchaseResult>
            ProvidePurchaseMapper(IMapper<CoinRewardResponse, CoinReward> coinRewardResponseToCoinRewardMapper)
        {
            return new PurchaseResponseToPurchaseResultMapper(coinRewardResponseToCoinRewardMapper);
        }

        public IMapper<CoinRewardResponse, CoinReward> ProvideCoinRewardResponseToCoinRewardMapper()
        {
            return new CoinRewardResponseToCoinRewardMapper();
        }

        /// <summary>
        /// Maps a whole array of roster item responses to a single roster.
        /// </summary>
        public IMapper<PlayerRosterItemResponse[], PlayerRoster> providePlayerRosterMapper()
        {
            return new PlayerRosterMapper();
        }

        public LevelDefinitionMapper ProvideLevelDefinitionMapper()
        {
            return new LevelDefinitionMapper();
        }

        public WorldDefinitionMapper ProvideWorldDefinitionMapper()
        {
            return new WorldDefinitionMapper();
        }

    }

}
