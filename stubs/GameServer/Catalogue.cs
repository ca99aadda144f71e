// Game server stand-in: the catalogue files it ships (Catalogue/*.json), as loaded.
using System.Text.Json;

namespace GameServer;

/// <summary>gameSettings is sent as it is, in the shape of the client's GameSettingsResponse.</summary>
public record Settings(string ConfigurationVersion, string MinimumClientVersion, int InitialCoins, int EnergyPrice, int DrawCoins, JsonElement GameSettings);

/// <summary>Damage and power-up uses per card level (index 0 is level 1); their length is the last level.</summary>
public record CardDef(string Code, string PowerUpType, string[] Categories, int[] Damage, int[] PowerUpUses)
{
    public int MaxLevel => Damage.Length;
}

public record CardCatalogue(int[] LevelUpCoins, string[] StarterDeck, string[] StarterReserve, List<CardDef> Cards);

public record World(int Ordinal, int StartingLevel);
public record Boss(string Code, int Health, string Weakness, bool CanAttack);
public record LevelDef(int Level, string[] BossCodes, int AvailableQuestions, string CharacterToUnlockCode, string PowerUpToUnlockCode, int WinCoins);
public record LevelCatalogue(List<World> Worlds, List<Boss> Bosses, List<LevelDef> Levels);
public record Question(long Id, string Language, string Category, string Difficulty, string Description, string[] Answers, int CorrectAnswerIndex);
public record ProductItem(string Code, int Amount, string ItemType, int Coins);
public record Product(string Id, string Code, string ProductCategory, string CurrencyType, int Amount, List<ProductItem> Items);

public class Catalogue
{
    public static readonly JsonSerializerOptions Json = new()
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        PropertyNameCaseInsensitive = true,
        IncludeFields = true,
    };

    public Settings Settings;
    public CardCatalogue Cards;
    public LevelCatalogue Levels;
    public List<Question> Questions;
    public List<Product> Products;

    public static Catalogue Load(string dir)
    {
        T Read<T>(string name) => JsonSerializer.Deserialize<T>(File.ReadAllText(Path.Combine(dir, name + ".json")), Json);
        var c = new Catalogue
        {
            Settings = Read<Settings>("settings"),
            Cards = Read<CardCatalogue>("cards"),
            Levels = Read<LevelCatalogue>("levels"),
            Questions = Read<Dictionary<string, List<Question>>>("questions")["questions"],
            Products = Read<Dictionary<string, List<Product>>>("products")["products"],
        };
        foreach (var code in c.Cards.StarterDeck.Concat(c.Cards.StarterReserve))
            if (c.Card(code) == null) throw new InvalidDataException("starter card not in catalogue: " + code);
        return c;
    }

    public CardDef Card(string code) => Cards.Cards.FirstOrDefault(x => x.Code == code);
    public LevelDef Level(int level) => Levels.Levels.FirstOrDefault(x => x.Level == level);

    /// <summary>Coins to raise a card from this level to the next, 0 at its last level.</summary>
    public int LevelUpCost(CardDef card, int level) =>
        level < card.MaxLevel && level - 1 < Cards.LevelUpCoins.Length ? Cards.LevelUpCoins[level - 1] : 0;
}
