namespace Assets.Scripts.Domain.Model
{
    /// <summary>
    /// Card rarity, commonest first; the server sends it as text (e.g. "NORMAL"), parsed ignoring case.
    /// </summary>
    public enum RarityType
    {
        Normal,
        Rare,
        Epic,
        Legendary
    }
}
