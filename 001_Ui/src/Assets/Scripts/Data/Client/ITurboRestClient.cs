/*
 * Declares the server calls the game makes: the version check, login and social link run without a
 * session, and the per-user calls for profile, cards, deck, matches, coins, energy and purchases
 * take the user id and session id.
 */
using Assets.Scripts.Domain.Model;
using Data.Model.Requests;
using Data.Model.Responses;
using UniRx;

namespace Assets.Scripts.Data.Client
{
    /// <summary>
    /// The game server's calls. Nothing is sent until the result is subscribed; a 4xx answer fails it
    /// with ClientApplicationException.
    /// </summary>
    public interface ITurboRestClient
    {
        IObservable<ConfigurationVersionResponse> VerifyVersion();
        /// <summary>
        /// Sends the configuration version in a header alongside the login request.
        /// </summary>
        IObservable<LoginResponse> Login(ApiConfigurationVersion apiConfigurationVersion, LoginRequest loginRequest);
        IObservable<UserCredentialsResponse> SocialLink(SocialLinkRequest socialLinkRequest);
        IObservable<UserResponse> UpdateUserProfile(string userId, string sessionId, UpdateUserProfileRequest request);
        IObservable<PlayerCardCollectionResponse> GetPlayerCollection(string userId, string sessionId);
        IObservable<PlayerCardCollectionResponse> UpdateDeck(string userId, string sessionId, UpdateDeckRequest request);
        IObservable<LevelUpResponse> LevelUp(string userId, string sessionId, string cardCode);
        /// <summary>
        /// Takes a player id rather than a user id, and sends no session.
        /// </summary>
        IObservable<QuestionListResponse> GetQuestionsForPlayer(string playerId, string country, string language, int level);
        IObservable<StartMatchResponse> StartMatch(string userId, string sessionId, StartMatchRequest request);
        IObservable<EndMatchResponse> EndMatch(string userId, string sessionId, EndMatchRequest request);
        /// <summary>
        /// Spend and earn differ only in their path; both send the amount as the single field
        /// "coins".
        /// </summary>
        IObservable<ModifyCoinsResponse> SpendCoins(string userId, string sessionId, int coins);
        IObservable<ModifyCoinsResponse> EarnCoins(string userId, string sessionId, int coins);
        IObservable<PurchaseEnergyResponse> PurchaseEnergy(string userId, string sessionId);
        IObservable<AllProductResponse> GetAllProducts(string userId, string sessionId);
        /// <summary>
        /// BuyIapProduct posts to the in-app purchase path and BuyTurboProduct to the coins
        /// purchase path.
        /// </summary>
        IObservable<PurchaseResponse> BuyIapProduct(string userId, string sessionId, PurchaseOrderRequest request);
        IObservable<PurchaseResponse> BuyTurboProduct(string userId, string sessionId, PurchaseTurboProductRequest request);
    }
}
