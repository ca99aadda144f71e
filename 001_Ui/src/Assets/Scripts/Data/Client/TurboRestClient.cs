/*
 * Each public call picks a method and a path and passes them to ForUser or Send. ForUser prefixes
 * the user path and adds the user and session header pairs. Send serializes the body once and
 * hands the dispatcher a factory that builds a new UnityWebRequest for each attempt. Nothing here
 * touches the network: the dispatcher runs the factory and turns answers into the result type.
 */
using System.Collections.Generic;
using System.Text;
using Assets.Scripts.Domain.Model;
using Data.Client;
using Data.Model.Requests;
using Data.Model.Responses;
using Data.RequestDispatcher;
using Garvotor.Json;
using UniRx;
using UnityEngine.Networking;

namespace Assets.Scripts.Data.Client
{
    /// <summary>
    /// Builds each call as a JSON request to the server at the given base address. Every request carries
    /// the client version and platform; calls for a user put the user id in the path and send the user
    /// and session in headers. Match start and end run on the dispatcher without timeout.
    /// </summary>
    public class TurboRestClient : ITurboRestClient
    {
        /// <summary>
        /// The two client headers go on every request, ConfigurationVersionHeader only with Login,
        /// and the user and session headers only through ForUser.
        /// </summary>
        public const string ClientVersionHeader = "X-Client-Version";
        public const string ClientPlatformHeader = "X-Client-Platform";
        public const string ConfigurationVersionHeader = "X-Configuration-Version";
        public const string UserIdHeader = "X-User-Id";
        public const string SessionIdHeader = "X-Session-Id";

        /// <summary>
        /// HTTP method names, passed straight to UnityWebRequest.
        /// </summary>
        private const string Get = "GET";
        private const string Post = "POST";
        private const string Put = "PUT";

        private readonly string _url;
        private readonly ClientVersion _clientVersion;
        private readonly IRequestDispatcher _requestDispatcher;
        /// <summary>
        /// Used only by StartMatch and EndMatch; every other call goes through _requestDispatcher.
        /// </summary>
        private readonly IRequestDispatcher _nonTimeoutRequestDispatcher;

        public TurboRestClient(string url, ClientVersion clientVersion, IRequestDispatcher requestDispatcher,
            IRequestDispatcher nonTimeoutRequestDispatcher)
        {
            // Every path begins with a slash, so trailing slashes are cut from the base to avoid a
            // double slash; a base ending in "api//" loses both. A null url throws here.
            _url = url.TrimEnd('/');
            _clientVersion = clientVersion;
            _requestDispatcher = requestDispatcher;
            _nonTimeoutRequestDispatcher = nonTimeoutRequestDispatcher;
        }

        public IObservable<ConfigurationVersionResponse> VerifyVersion()
        {
            var request = new VerifyVersionRequest
            {
                clientVersion = _clientVersion.Version,
                platform = _clientVersion.Platform
            };
            // Version and platform travel in the body as well as in the headers; no user or
            // session is sent.
            return Send<ConfigurationVersionResponse>(Post, "/v1/version", request);
        }

        public IObservable<LoginResponse> Login(ApiConfigurationVersion apiConfigurationVersion, LoginRequest loginRequest)
        {
            return Send<LoginResponse>(Post, "/v1/login", loginRequest,
                ConfigurationVersionHeader, apiConfigurationVersion.GetCurrentConfigurationVersion());
        }

        public IObservable<UserCredentialsResponse> SocialLink(SocialLinkRequest socialLinkRequest)
        {
            return Send<UserCredentialsResponse>(Post, "/v1/social-links", socialLinkRequest);
        }

        public IObservable<UserResponse> UpdateUserProfile(string userId, string sessionId, UpdateUserProfileRequest request)
        {
            return ForUser<UserResponse>(Put, userId, sessionId, "/profile", request);
        }

        public IObservable<PlayerCardCollectionResponse> GetPlayerCollection(string userId, string sessionId)
        {
            return ForUser<PlayerCardCollectionResponse>(Get, userId, sessionId, "/collection", null);
        }

        public IObservable<PlayerCardCollectionResponse> UpdateDeck(string userId, string sessionId, UpdateDeckRequest request)
        {
            return ForUser<PlayerCardCollectionResponse>(Put, userId, sessionId, "/deck", request);
        }

        public IObservable<LevelUpResponse> LevelUp(string userId, string sessionId, string cardCode)
        {
            // Passes a non-null body so the POST gets an upload handler, unlike a null body. The
            // card code is escaped, so a code with a space or slash stays one path segment.
            return ForUser<LevelUpResponse>(Post, userId, sessionId, "/cards/" + Escape(cardCode) + "/level-up", new object());
        }

        public IObservable<QuestionListResponse> GetQuestionsForPlayer(string playerId, string country, string language, int level)
        {
            // Goes through Send, not ForUser, so it uses the players path and sends no user or
            // session headers. Each query value is escaped and level is written as a plain number,
            // e.g. player "a b", country "US", language "en", level 3 give
            // /v1/players/a%20b/questions?country=US&language=en&level=3.
            var path = "/v1/players/" + Escape(playerId) + "/questions?country=" + Escape(country) +
                       "&language=" + Escape(language) + "&level=" + level;
            return Send<QuestionListResponse>(Get, path, null);
        }

        public IObservable<StartMatchResponse> StartMatch(string userId, string sessionId, StartMatchRequest request)
        {
            return ForUser<StartMatchResponse>(_nonTimeoutRequestDispatcher, Post, userId, sessionId, "/matches", request);
        }

        public IObservable<EndMatchResponse> EndMatch(string userId, string sessionId, EndMatchRequest request)
        {
            return ForUser<EndMatchResponse>(_nonTimeoutRequestDispatcher, Post, userId, sessionId, "/matches/end", request);
        }

        public IObservable<ModifyCoinsResponse> SpendCoins(string userId, string sessionId, int coins)
        {
            // The amount's sign is not checked here; it is sent as given.
            return ForUser<ModifyCoinsResponse>(Post, userId, sessionId, "/coins/spend", Coins(coins));
        }

        public IObservable<ModifyCoinsResponse> EarnCoins(string userId, string sessionId, int coins)
        {
            return ForUser<ModifyCoinsResponse>(Post, userId, sessionId, "/coins/earn", Coins(coins));
        }

        public IObservable<PurchaseEnergyResponse> PurchaseEnergy(string userId, string sessionId)
        {
            return ForUser<PurchaseEnergyResponse>(Post, userId, sessionId, "/energy/purchase", new object());
        }

        public IObservable<AllProductResponse> GetAllProducts(string userId, string sessionId)
        {
            return ForUser<AllProductResponse>(Get, userId, sessionId, "/products", null);
        }

        public IObservable<PurchaseResponse> BuyIapProduct(string userId, string sessionId, PurchaseOrderRequest request)
        {
            return ForUser<PurchaseResponse>(Post, userId, sessionId, "/purchases/iap", request);
        }

        public IObservable<PurchaseResponse> BuyTurboProduct(string userId, string sessionId, PurchaseTurboProductRequest request)
        {
            return ForUser<PurchaseResponse>(Post, userId, sessionId, "/purchases/coins", request);
        }

        private IObservable<T> ForUser<T>(string method, string userId, string sessionId, string path, object body)
        {
            return ForUser<T>(_requestDispatcher, method, userId, sessionId, path, body);
        }

        /// <summary>
        /// Builds /v1/users/{escaped id}{path}, while the raw ids go into the headers. A null
        /// session id leaves its header out (see Send), and a null user id becomes an empty
        /// segment: "/v1/users//profile".
        /// </summary>
        private IObservable<T> ForUser<T>(IRequestDispatcher dispatcher, string method, string userId, string sessionId,
            string path, object body)
        {
            return Send<T>(dispatcher, method, "/v1/users/" + Escape(userId) + path, body,
                UserIdHeader, userId, SessionIdHeader, sessionId);
        }

        private IObservable<T> Send<T>(string method, string path, object body, params string[] headers)
        {
            return Send<T>(_requestDispatcher, method, path, body, headers);
        }

        /// <summary>
        /// headers are name, value pairs. The body (none for GET) is serialized now; each attempt of the
        /// dispatcher builds a fresh request from it.
        /// </summary>
        private IObservable<T> Send<T>(IRequestDispatcher dispatcher, string method, string path, object body,
            params string[] headers)
        {
            var url = _url + path;
            // Serialized once, outside the factory, so every attempt reuses the same bytes; a null
            // body, as the GET calls pass, means no upload handler.
            var payload = body == null ? null : Encoding.UTF8.GetBytes(JsonUtils.ToJson(body));
            // The dispatcher calls this factory once per attempt; a UnityWebRequest can be sent
            // only once, so each attempt needs a new one.
            return dispatcher.Request<T>(() =>
            {
                var request = new UnityWebRequest(url, method, new DownloadHandlerBuffer(),
                    payload == null ? null : new UploadHandlerRaw(payload));
                // Content-Type is set to JSON even on GETs that carry no body.
                request.SetRequestHeader("Content-Type", "application/json");
                request.SetRequestHeader(ClientVersionHeader, _clientVersion.Version);
                request.SetRequestHeader(ClientPlatformHeader, _clientVersion.Platform);
                // Reads the params as name/value pairs: a lone trailing name is ignored and a pair
                // with a null value is skipped, e.g. {"X-User-Id", "42", "X-Session-Id", null}
                // sets only the user header.
                for (var i = 0; i + 1 < headers.Length; i += 2)
                    if (headers[i + 1] != null) request.SetRequestHeader(headers[i], headers[i + 1]);
                return request;
            });
        }

        /// <summary>
        /// A one-entry dictionary keyed "coins" is the whole request body.
        /// </summary>
        private static Dictionary<string, int> Coins(int coins)
        {
            return new Dictionary<string, int> {{"coins", coins}};
        }

        private static string Escape(string value)
        {
            // Null becomes an empty string and reserved characters are percent-encoded, so "a/b"
            // gives "a%2Fb".
            return System.Uri.EscapeDataString(value ?? string.Empty);
        }
    }
}
