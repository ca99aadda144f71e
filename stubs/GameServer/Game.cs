// Game server stand-in: the state it keeps (users, players, cards, matches) and the rules of each call.
// Answers have the shapes of the client's Data.Model.Responses classes (field names as Newtonsoft maps them).
using System.Security.Cryptography;
using System.Text.Json;

namespace GameServer;

public class HttpError(int status, string message) : Exception(message)
{
    public int Status { get; } = status;
}

public class OwnedCard
{
    public string Code;
    public int Level = 1;
    public int Copies = 1;
}

public class MatchState
{
    public string Id;
    public int Level;
    public string Result;
}

public class Player
{
    public string UserId, Token, SessionId, Username, Gender;
    public int Age, Coins, Wins, Losses, Draws;
    public readonly List<OwnedCard> Cards = new();
    public readonly SortedDictionary<int, string> Deck = new();
    public readonly HashSet<long> SeenQuestions = new();
    public long QuestionsServed;
    public readonly Dictionary<string, MatchState> Matches = new();
}

public class Game(Catalogue cat)
{
    const int DeckSize = 8;
    readonly Dictionary<string, Player> _players = new();
    readonly Dictionary<string, string> _userBySocialId = new();

    static string NewId() => Convert.ToHexString(RandomNumberGenerator.GetBytes(16)).ToLowerInvariant();

    static int[] ParseVersion(string v) =>
        (v ?? "").Split('.', '-', '+').Select(p => int.TryParse(p, out var n) ? n : 0).ToArray();

    public static int CompareVersions(string a, string b)
    {
        int[] x = ParseVersion(a), y = ParseVersion(b);
        for (int i = 0; i < Math.Max(x.Length, y.Length); i++)
        {
            int d = (i < x.Length ? x[i] : 0).CompareTo(i < y.Length ? y[i] : 0);
            if (d != 0) return d;
        }
        return 0;
    }

    public object VerifyVersion(string clientVersion, string platform)
    {
        if (string.IsNullOrEmpty(clientVersion)) throw new HttpError(400, "client version missing");
        if (CompareVersions(clientVersion, cat.Settings.MinimumClientVersion) < 0)
            throw new HttpError(403, $"client {platform} {clientVersion} is below the minimum version {cat.Settings.MinimumClientVersion}");
        return new { currentConfigurationVersion = cat.Settings.ConfigurationVersion };
    }

    Player Create(string userId, string token)
    {
        var p = new Player { UserId = string.IsNullOrEmpty(userId) ? NewId() : userId,
            Token = string.IsNullOrEmpty(token) ? NewId() : token, Coins = cat.Settings.InitialCoins };
        foreach (var code in cat.Cards.StarterDeck.Concat(cat.Cards.StarterReserve)) p.Cards.Add(new OwnedCard { Code = code });
        for (int i = 0; i < cat.Cards.StarterDeck.Length && i < DeckSize; i++) p.Deck[i + 1] = cat.Cards.StarterDeck[i];
        _players[p.UserId] = p;
        return p;
    }

    /// <summary>Empty or unknown credentials make a new user and player; known ones must bring their token.</summary>
    public object Login(string configurationVersion, string userId, string token)
    {
        if (configurationVersion != cat.Settings.ConfigurationVersion)
            throw new HttpError(400, $"configuration version {configurationVersion} is not the current {cat.Settings.ConfigurationVersion}");
        Player p;
        if (!string.IsNullOrEmpty(userId) && _players.TryGetValue(userId, out p))
        {
            if (p.Token != token) throw new HttpError(401, "wrong token");
        }
        else p = Create(userId, token);
        p.SessionId = NewId();
        return new
        {
            player = PlayerResponse(p),
            userLogin = UserResponse(p),
            userTag = new { tag = "TRIVIA-WORLDMAP-" + (p.UserId.Sum(ch => ch) % 2 == 0 ? "LEVELS" : "PATHS") },
            bossDefinitions = cat.Levels.Bosses.Select(b => new { code = b.Code, health = b.Health, weakness = b.Weakness, canAttack = b.CanAttack }),
            levelDefinitions = cat.Levels.Levels.Select(l => new { level = l.Level, bossCodes = l.BossCodes, availableQuestions = l.AvailableQuestions,
                characterToUnlockCode = l.CharacterToUnlockCode, powerUpToUnlockCode = l.PowerUpToUnlockCode }),
            worldDefinitions = cat.Levels.Worlds.Select(w => new { ordinal = w.Ordinal, startingLevel = w.StartingLevel }),
            gameSettings = cat.Settings.GameSettings,
            characterDefinitions = cat.Cards.Cards.Select(c => new { code = c.Code, powerUpType = c.PowerUpType, categories = c.Categories }),
            characterStatsDefinition = cat.Cards.Cards.SelectMany(c => Enumerable.Range(1, c.MaxLevel).Select(l => new
                { code = c.Code, level = l, damage = c.Damage[l - 1], powerUpUses = c.PowerUpUses[l - 1], coinsRequired = cat.LevelUpCost(c, l) })),
        };
    }

    /// <summary>A social account stands for one user: the first link makes it, later links find it.</summary>
    public object SocialLink(string socialId, string provider)
    {
        if (string.IsNullOrEmpty(socialId) || string.IsNullOrEmpty(provider)) throw new HttpError(400, "socialId and socialProvider are required");
        var key = provider + "/" + socialId;
        if (!_userBySocialId.TryGetValue(key, out var userId)) _userBySocialId[key] = userId = Create(null, null).UserId;
        var p = _players[userId];
        return new { userId = p.UserId, token = p.Token };
    }

    public Player Authenticate(string userId, string sessionId)
    {
        if (userId == null || !_players.TryGetValue(userId, out var p) || p.SessionId == null || p.SessionId != sessionId)
            throw new HttpError(401, "unknown user or session");
        return p;
    }

    object UserResponse(Player p) => new { userId = p.UserId, username = p.Username, token = p.Token, sessionId = p.SessionId };

    object Wallet(Player p) => new { softCurrency = p.Coins, hardCurrency = 0 };

    /// <summary>
    /// currentLevel is the number of levels won: the client counts it as its wins. The roster lists the deck's
    /// cards in slot order, then the rest: the client builds its deck in the order the roster gives.
    /// </summary>
    object PlayerResponse(Player p) => new
    {
        roster = p.Cards.Select(c => new { card = c, slot = p.Deck.Where(s => s.Value == c.Code).Select(s => (int?)s.Key).FirstOrDefault() })
            .OrderBy(x => x.slot ?? int.MaxValue).Select(x => new
        {
            code = x.card.Code, level = x.card.Level,
            inUse = x.slot == null ? null : new { inUse = true, position = x.slot.Value }
        }),
        currentLevel = p.Wins,
        wallet = Wallet(p),
    };

    object Collection(Player p) => new
    {
        cardSlotResponses = p.Deck.Select(s => new { position = s.Key, code = s.Value }),
        playerCardResponses = p.Cards.Select(c => new { code = c.Code, level = c.Level, copies = c.Copies }),
    };

    public object UpdateProfile(Player p, string username, int age, string gender)
    {
        if (string.IsNullOrWhiteSpace(username) || username.Length > 30) throw new HttpError(400, "username must have 1 to 30 characters");
        if (age < 0 || age > 150) throw new HttpError(400, "age out of range");
        p.Username = username.Trim(); p.Age = age; p.Gender = gender;
        return UserResponse(p);
    }

    public object GetCollection(Player p) => Collection(p);

    public object UpdateDeck(Player p, List<(int position, string code)> slots)
    {
        if (slots == null || slots.Count == 0 || slots.Count > DeckSize) throw new HttpError(400, $"a deck has 1 to {DeckSize} slots");
        foreach (var s in slots)
        {
            if (s.position < 1 || s.position > DeckSize) throw new HttpError(400, "invalid position " + s.position);
            if (p.Cards.All(c => c.Code != s.code)) throw new HttpError(400, "card not owned: " + s.code);
        }
        if (slots.Select(s => s.position).Distinct().Count() != slots.Count || slots.Select(s => s.code).Distinct().Count() != slots.Count)
            throw new HttpError(400, "positions and cards must not repeat");
        p.Deck.Clear();
        foreach (var s in slots) p.Deck[s.position] = s.code;
        return Collection(p);
    }

    public object LevelUp(Player p, string cardCode)
    {
        var owned = p.Cards.FirstOrDefault(c => c.Code == cardCode) ?? throw new HttpError(404, "card not owned: " + cardCode);
        var def = cat.Card(cardCode);
        if (owned.Level >= def.MaxLevel) throw new HttpError(409, "card is at its last level");
        int cost = cat.LevelUpCost(def, owned.Level);
        if (p.Coins < cost) throw new HttpError(409, $"not enough coins: {cost} needed, {p.Coins} held");
        p.Coins -= cost;
        owned.Level++;
        return new { playerProgressResponse = new { level = p.Wins + 1, playerExperiencePointForLevel = 0, experiencePointsForNextLevel = 0, health = 0 } };
    }

    /// <summary>
    /// The level's question count plus the four on screen, in the language asked for (topped up with English),
    /// across categories in turn, questions not yet seen by the player first. Each serving of a question has an id of
    /// its own: the game keeps the ids it has answered for its whole run, as it would with a catalogue too large to
    /// repeat, so a question served again must not carry an id it has already answered.
    /// </summary>
    object[] PickQuestions(Player p, int count, string language)
    {
        var pool = cat.Questions.Where(q => q.Language == language).ToList();
        if (pool.Count < count) pool.AddRange(cat.Questions.Where(q => q.Language == "en" && q.Language != language));
        if (pool.All(q => p.SeenQuestions.Contains(q.Id))) p.SeenQuestions.ExceptWith(pool.Select(q => q.Id));
        var byCategory = pool.OrderBy(q => p.SeenQuestions.Contains(q.Id)).ThenBy(_ => Random.Shared.Next())
            .GroupBy(q => q.Category).Select(g => new Queue<Question>(g)).ToList();
        var picked = new List<Question>();
        while (picked.Count < count && byCategory.Any(g => g.Count > 0))
            foreach (var g in byCategory.Where(g => g.Count > 0))
                if (picked.Count < count) picked.Add(g.Dequeue());
        p.SeenQuestions.UnionWith(picked.Select(q => q.Id));
        return picked.Select(q => (object)new { id = ++p.QuestionsServed * 10000 + q.Id, description = q.Description, category = q.Category, answers = q.Answers,
            correctAnswerIndex = q.CorrectAnswerIndex, difficulty = q.Difficulty }).ToArray();
    }

    LevelDef PlayableLevel(Player p, int level)
    {
        var def = cat.Level(level) ?? throw new HttpError(404, "no level " + level);
        if (level > p.Wins + 1) throw new HttpError(403, $"level {level} is locked");
        return def;
    }

    public object GetQuestions(string playerId, string language, int level)
    {
        if (playerId == null || !_players.TryGetValue(playerId, out var p)) throw new HttpError(404, "unknown player");
        return new { questionResponses = PickQuestions(p, PlayableLevel(p, level).AvailableQuestions + 4, language) };
    }

    // The client never asks for more questions during a match: the match carries, beyond the level's questions and the
    // four on the table, those the player may buy when they run out (three purchases of five).
    const int ExtraQuestionsForSale = 3 * 5;

    public object StartMatch(Player p, string language, int level)
    {
        var def = PlayableLevel(p, level);
        var m = new MatchState { Id = NewId(), Level = level };
        p.Matches[m.Id] = m;
        return new { questionResponses = PickQuestions(p, def.AvailableQuestions + 4 + ExtraQuestionsForSale, language), matchId = m.Id };
    }

    /// <summary>
    /// A win counts once per match: it pays the level's coins, and on the player's current level it
    /// moves them on and grants the level's card (a copy more if already owned). A draw pays a little.
    /// </summary>
    public object EndMatch(Player p, string matchId, string result)
    {
        if (matchId == null || !p.Matches.TryGetValue(matchId, out var m)) throw new HttpError(404, "unknown match");
        if (m.Result != null) throw new HttpError(409, "match already ended");
        var outcome = result switch
        {
            "Win" or "Victory" => "WIN", "Lose" or "GiveUp" => "LOSE", "Draw" => "DRAW",
            _ => throw new HttpError(400, "unknown match result " + result),
        };
        m.Result = outcome;
        var level = cat.Level(m.Level);
        if (outcome == "WIN")
        {
            p.Coins += level.WinCoins;
            if (m.Level == p.Wins + 1)
            {
                p.Wins++;
                if (!string.IsNullOrEmpty(level.CharacterToUnlockCode))
                {
                    var owned = p.Cards.FirstOrDefault(c => c.Code == level.CharacterToUnlockCode);
                    if (owned != null) owned.Copies++;
                    else p.Cards.Add(new OwnedCard { Code = level.CharacterToUnlockCode });
                }
            }
        }
        else if (outcome == "DRAW") { p.Draws++; p.Coins += cat.Settings.DrawCoins; }
        else p.Losses++;
        return new { playerResponse = PlayerResponse(p) };
    }

    public object ModifyCoins(Player p, int coins, bool spend)
    {
        if (coins <= 0 || coins > 1_000_000) throw new HttpError(400, "coins must be from 1 to 1000000");
        if (spend && p.Coins < coins) throw new HttpError(409, $"not enough coins: {coins} needed, {p.Coins} held");
        p.Coins += spend ? -coins : coins;
        return new { coins = p.Coins };
    }

    public object PurchaseEnergy(Player p)
    {
        int price = cat.Settings.EnergyPrice;
        if (p.Coins < price) throw new HttpError(409, $"not enough coins: {price} needed, {p.Coins} held");
        p.Coins -= price;
        return new { wallet = Wallet(p) };
    }

    public object GetProducts()
    {
        object In(string category) => cat.Products.Where(x => x.ProductCategory == category).Select(x => new
        {
            id = x.Id, code = x.Code, currencyType = x.CurrencyType, amount = x.Amount, productCategory = x.ProductCategory,
            itemResponses = x.Items.Select(i => new { code = i.Code, amount = i.Amount * i.Coins, itemType = i.ItemType,
                serializedItem = JsonSerializer.Serialize(new { amount = i.Amount * i.Coins }) }),
        });
        return new { coinsProducts = In("coins"), offerProducts = In("offer"), chestProducts = In("chest"), startPackProducts = In("startPack") };
    }

    /// <summary>No store can vouch for a receipt here, so every one is refused.</summary>
    public object BuyIapProduct(string productId, string transactionId)
    {
        if (cat.Products.All(x => x.Code != productId)) throw new HttpError(404, "unknown product " + productId);
        throw new HttpError(402, $"receipt of transaction {transactionId} could not be verified");
    }

    public object BuyProduct(Player p, string productCode)
    {
        var product = cat.Products.FirstOrDefault(x => x.Code == productCode) ?? throw new HttpError(404, "unknown product " + productCode);
        if (!product.CurrencyType.Equals("Coin", StringComparison.OrdinalIgnoreCase)) throw new HttpError(400, "this product is sold by the store");
        if (p.Coins < product.Amount) throw new HttpError(409, $"not enough coins: {product.Amount} needed, {p.Coins} held");
        var rewards = product.Items.Where(i => i.ItemType.Equals("Coin", StringComparison.OrdinalIgnoreCase))
            .Select(i => new { itemCode = i.Code, amount = i.Coins * i.Amount }).ToList();
        p.Coins += rewards.Sum(r => r.amount) - product.Amount;
        return new { productCode = product.Code, coinRewards = rewards };
    }
}
