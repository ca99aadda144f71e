/*
 * Adapts a Unity Purchasing Product to IIapProduct. Id, localized price text and amount,
 * transaction id and receipt are read from the wrapped product on every access, so they reflect
 * its current state rather than a snapshot.
 */
using UnityEngine.Purchasing;

namespace Domain.Service.Iap
{
    public class IapProduct : IIapProduct
    {
        private readonly Product _product;

        public IapProduct(Product product)
        {
            _product = product;
        }

        public string ProductId
        {
            get { return _product.definition.id; }
        }

        public string LocalizedPriceString
        {
            get { return _product.metadata.localizedPriceString; }
        }

        public decimal LocalizedPrice
        {
            get { return _product.metadata.localizedPrice; }
        }

        public string TransactionId
        {
            get { return _product.transactionID; }
        }

        public string Receipt
        {
            get { return _product.receipt; }
        }
    }
}
