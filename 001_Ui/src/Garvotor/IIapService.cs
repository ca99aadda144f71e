using System.Collections.Generic;
using Domain.Service.Iap;
using UniRx;

namespace Garvotor
{
    /// <summary>
    /// BuyProduct returns nothing, so outcomes arrive only through PurchaseObservable. It is a
    /// Subject, so events sent before a caller subscribes are missed. Because it carries
    /// Notification values, a failed purchase can arrive as an error notification.
    /// </summary>
    public interface IIapService
    {
        /// <summary>
        /// Buys a product.
        /// </summary>
        /// <param name="productId">The id of the product to be purchased.</param>
        void BuyProduct(string productId);

        /// <summary>
        /// Returns all product information. The user should never depend on what's in this list in order to verify a purchase as it could be crafted by a hacker
        /// </summary>
        /// <returns>A list containing product information.</returns>
        List<IIapProduct> GetProducts();

        /// <summary>
        /// Confirms a consumable purchase.
        /// If there's a consumable pending with the given id, It'll consume it; If there's no product with the given id, it will fail silently.
        /// </summary>
        /// <param name="productId">The id of the product to be consumed.</param>
        void ConfirmPurchase(string productId);

        /// <summary>
        /// Gives an observer for every purchase related.
        /// Event ordering:
        ///     - PurchaseSuccessfulEvent for non-pending purchases.
        ///     - PurchaseSuccessfulEvent followed by PurchaseConfirmedEvent for pending purchases.
        /// </summary>
        Subject<Notification<IIapProduct>> PurchaseObservable { get; }
    }
}
