/*
 * In-app purchase product: id, localized price as both string and decimal, transaction id and
 * receipt.
 */
namespace Domain.Service.Iap {
    public interface IIapProduct {
        string ProductId { get; }
        string LocalizedPriceString { get; }
        string TransactionId { get; }
        string Receipt { get; }
        decimal LocalizedPrice { get; }
    }
}
