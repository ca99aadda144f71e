/*
 * Wraps Unity IAP behind the purchase service interface. The constructor starts store
 * initialization with this object as listener, and Unity later calls OnInitialized or
 * OnInitializeFailed. Until OnInitialized stores the controller, buying is refused with a log line
 * and GetProducts returns an empty list. Completed purchases arrive in ProcessPurchase and
 * failures in OnPurchaseFailed, and both become UniRx notifications on PurchaseObservable. A
 * purchase stays pending in the store until ConfirmPurchase is called for its product ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Service.Iap;
using Garvotor.Logger;
using UniRx;
using UnityEngine.Purchasing;

namespace Garvotor {
    public class IapService : IStoreListener, IIapService {        
        private IStoreController _storeController;
        private IExtensionProvider _storeExtensionProvider;

        private Action<Product, PurchaseFailureReason> _purchaseFailedHandler;
        private Func<PurchaseEventArgs, PurchaseProcessingResult> _processPurchaseHandler;

        public IapService(ConfigurationBuilder builder) {
            PurchaseObservable = new Subject<Notification<IIapProduct>>();
            UnityPurchasing.Initialize(this, builder);
        }

        public Subject<Notification<IIapProduct>> PurchaseObservable { get; private set; }

        public void OnInitializeFailed(InitializationFailureReason error) {
            DLog.ErrorFormat("Could not initialize IAP {0}", error.ToString());
            // Only three reasons get an extra hint; any other value logs just the first error
            // line.
            switch(error) {
                case InitializationFailureReason.AppNotKnown:
                    DLog.Error("Is your App correctly uploaded on the relevant publisher console?");
                    break;
                case InitializationFailureReason.PurchasingUnavailable:  
                    DLog.Info("Billing disabled!");
                    break;
                case InitializationFailureReason.NoProductsAvailable:    
                    DLog.Info("No products available for purchase!");
                    break;
            }
        }

        public void BuyProduct(string productId) {
            if (IsInitialized()) {
                var product = _storeController.products.WithID(productId);
                // WithID yields null for an unknown ID; both that case and an unavailable product
                // are logged and dropped, with nothing sent on PurchaseObservable.
                if (product != null && product.availableToPurchase){
                    DLog.Info(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                    _storeController.InitiatePurchase(product);
                } else {
                    DLog.Info("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                }
            } else { 
                DLog.Info("BuyProductID FAIL. Not initialized.");
            }
        }

        public List<IIapProduct> GetProducts() {
            if (_storeController != null) {
                var productColection = _storeController.products;
                // Guards against a null product array, so an initialized store with no products
                // still yields an empty list.
                var unityProducts = productColection.all ?? new Product[0];
                var products = unityProducts.Select(UnityProductToIapProduct);
                return products.ToList();  
            }
            
            return new List<IIapProduct>();
        }

        private IIapProduct UnityProductToIapProduct(Product product) {
            return new IapProduct(product);
        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e) {
            var notification = UniRx.Notification.CreateOnNext(UnityProductToIapProduct(e.purchasedProduct));
            PurchaseObservable.OnNext(notification);
            // Pending tells Unity IAP to keep the transaction open until ConfirmPurchase passes
            // the product to ConfirmPendingPurchase.
            return PurchaseProcessingResult.Pending;
        }

        public void OnPurchaseFailed(Product i, PurchaseFailureReason p) {
            // The notification carries a plain Exception, so subscribers learn only that a
            // purchase failed, not which product or why.
            var notification = UniRx.Notification.CreateOnError<IIapProduct>(new Exception());
            PurchaseObservable.OnNext(notification);
        }

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
            _storeController = controller;
            _storeExtensionProvider = extensions;
            ConfirmPendingProducts();
        }

        private void ConfirmPendingProducts() {
            var products = _storeController.products.all;
            foreach (var p in products) {
                // Every product that already has a transaction ID is confirmed at once, and
                // nothing is emitted on PurchaseObservable for it.
                if (p.transactionID != null) {
                    ConfirmPurchase(p.definition.id);
                }
            }
        }

        /// <summary>
        /// Needs OnInitialized to have run, because it reads _storeController without checking it.
        /// </summary>
        public void ConfirmPurchase(string productId) {
            var product = _storeController.products.WithID(productId);
            _storeController.ConfirmPendingPurchase(product);
        }

        private bool IsInitialized() {
            // OnInitialized sets both fields together, so they are either both null or both set.
            return _storeController != null && _storeExtensionProvider != null;
        }
    }
}
