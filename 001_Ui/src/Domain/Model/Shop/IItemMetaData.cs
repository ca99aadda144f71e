namespace Domain.Model.Shop
{
    /// <summary>
    /// What a product item carries besides its code and amount, by item type (coins: CoinMetaData).
    /// </summary>
    public interface IItemMetaData
    {
    }
}
