/*
 * Implements the purchase service with empty bodies: buying and confirming do nothing, and the
 * product list is always empty.
 */
using System.Collections.Generic;
using Domain.Service.Iap;
using UniRx;

namespace Garvotor {
    public class FakeIapService : IIapService {
        public void BuyProduct(string productId) {
            
        }

        public List<IIapProduct> GetProducts() {
            return new List<IIapProduct>();
        }

        public void ConfirmPurchase(string productId) {
            
        }

        /// <summary>
        /// Each read returns a fresh Subject that nothing ever pushes to.
        /// </summary>
        public Subject<Notification<IIapProduct>> PurchaseObservable { get { return new Subject<Notification<IIapProduct>>(); } }
    }
}
