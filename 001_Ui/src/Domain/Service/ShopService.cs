/*
 * Runs shop purchases along two paths and logs each step to the event logger. Coin purchases go
 * through BuyWithCoins: the shop repository performs the purchase, then the item is granted, the
 * product's cost is subtracted from the stored player profile and the grant is logged. Store
 * purchases are started by BuyWithMoney. GetPurchaseObservable turns the IAP service's purchase
 * events into repository purchases, grants the items, confirms each transaction with the IAP
 * service and logs revenue. Product lists and single products come from the shop repository, and
 * IAP product details come from the IAP service.
 */
using System;
using System.Collections.Generic;
using Garvotor;
using Assets.Scripts.Data.Log.Amplitude;
using Domain.Model.Shop;
using Domain.Repository;
using UniRx;
using Domain.Service.Iap;
using System.Linq;
using ShopProduct = Domain.Model.Shop.Product;

namespace Domain.Service
{
    public class ShopService : IShopService
    {
        readonly IIapService _iapService;
        readonly IEventLogger _eventLogger;
        readonly IShopRepository _shopRepository;
        readonly Assets.Scripts.Domain.Repository.IPlayerRepository _playerRepository;
        readonly IItemGranterService _itemGranterService;

        public ShopService(IIapService iapService, IShopRepository shopRepository, Assets.Scripts.Domain.Repository.IPlayerRepository playerRepository, IItemGranterService itemGranterService, IEventLogger eventLogger)
        {
            _iapService = iapService;
            _shopRepository = shopRepository;
            _playerRepository = playerRepository;
            _itemGranterService = itemGranterService;
            _eventLogger = eventLogger;
        }

        public UniRx.IObservable<int> InitializeTurboProduct()
        {
            return _shopRepository.FetchAllProducts();
        }

        public void LogShowProductInfo(string productId)
        {
            _eventLogger.LogEventWithUserData(EventName.ShowProductDetail, productId);
        }

        public void LogBuyProduct(string productId)
        {
            _eventLogger.LogEventWithUserData(EventName.IntentBuyProduct, productId);
        }

        void LogPurchaseReceipt(IapPurchase iapPurchase)
        {
            _eventLogger.LogEventWithUserData(EventName.PurchaseDone, iapPurchase.ProductId);
        }

        void LogIapPurchaseGrantedSuccessfully(PurchaseResult purchaseResult)
        {
            var product = GetIapProduct(purchaseResult.ProductCode);
            var productPrice = Convert.ToDouble(product.LocalizedPrice);
            _eventLogger.LogRevenue(product.ProductId, 1, productPrice);
        }

        private IIapProduct GetIapProduct(string productId)
        {
            return GetIapProducts()
                .SingleOrDefault(iapProduct => iapProduct.ProductId == productId);
        }

        void LogPurchaseGrantedSuccessfully(PurchaseResult purchaseResult)
        {
            _eventLogger.LogEventWithUserData(EventName.PurchaseGranted, purchaseResult.ProductCode);
        }

        public UniRx.IObservable<PurchaseResult> GetPurchaseObservable(Action onErrorAction)
        {
            // Error notifications are reported through onErrorAction and then filtered out before
            // Dematerialize, so a failed store purchase does not end the stream and later
            // purchases still flow. An OnCompleted notification still passes through and completes
            // the stream. Each later step runs in order for each purchase, and an exception in any
            // Do step ends the stream with OnError.
            return _iapService.PurchaseObservable.Do(OnErrorAction(onErrorAction))
                .Where(notification => notification.Kind != NotificationKind.OnError)
                .Dematerialize()
                .Select(PurchaseEventToPurchaseItem)
                .Do(LogPurchaseReceipt)
                .SelectMany(purchase => _shopRepository.BuyIapProduct(purchase))
                .Do(UpdatePlayerCardCollection)
                .Do(ConfirmAndGrantPurchase)
                .Do(LogIapPurchaseGrantedSuccessfully);
        }

        private static Action<Notification<IIapProduct>> OnErrorAction(Action onErrorAction)
        {
            return notification =>
            {
                if (notification.Kind == NotificationKind.OnError)
                {
                    onErrorAction();
                }
            };
        }

        /// <summary>
        /// The grant runs before ConfirmPurchase, so if granting throws, the transaction is left
        /// unconfirmed. SingleOrDefault passes null when the code matches no IAP product and throws
        /// if it matches more than one.
        /// </summary>
        void ConfirmAndGrantPurchase(PurchaseResult purchaseResult)
        {
            _itemGranterService.GrantRewardWhenBuy(purchaseResult);
            var productIds = _iapService.GetProducts().Select(p => p.ProductId);
            var productId = productIds
                .SingleOrDefault(pid => pid == purchaseResult.ProductCode);
            _iapService.ConfirmPurchase(productId);
        }

        IapPurchase PurchaseEventToPurchaseItem(IIapProduct iapProduct)
        {
            return new IapPurchase(iapProduct.TransactionId, iapProduct.ProductId, iapProduct.Receipt);
        }

        public UniRx.IObservable<PurchaseResult> BuyWithCoins(string productId)
        {
            return _shopRepository.BuyProduct(productId)
                .Do(UpdatePlayerCardCollection)
                .Do(ApplyPurchaseResult)
                .Do(LogPurchaseGrantedSuccessfully);
        }

        void UpdatePlayerCardCollection(PurchaseResult purchaseResult)
        {
        }

        /// <summary>
        /// Runs after the repository purchase emits. It grants the item first, then subtracts the
        /// shop product's Cost from the stored player profile. An unknown product code makes
        /// GetShopProduct throw, which ends the BuyWithCoins stream.
        /// </summary>
        void ApplyPurchaseResult(PurchaseResult purchaseResult)
        {
            _itemGranterService.GrantRewardWhenBuy(purchaseResult);
            SubtractCoins(purchaseResult.ProductCode);
        }

        void SubtractCoins(string productId)
        {
            var product = GetShopProduct(productId);
            _playerRepository.Get()
                .PlayerProfile.SubtractCoins(product.Cost);
        }


        public void BuyWithMoney(string productId)
        {
            // Returns nothing. This class handles purchase outcomes only through the IAP service's
            // PurchaseObservable, in GetPurchaseObservable.
            _iapService.BuyProduct(productId);
        }

        public List<ShopProduct> GetProducts(ShopProductGroup group)
        {
            switch (group)
            {
                case ShopProductGroup.SpecialOffer:
                    return _shopRepository.GetOfferProducts();

                case ShopProductGroup.StarterPack:
                    return _shopRepository.GetStartPackProducts();

                case ShopProductGroup.Chest:
                    return _shopRepository.GetChestProducts();

                case ShopProductGroup.Coin:
                    return _shopRepository.GetCoinProducts();

                default:
                    // Any group other than the four handled values throws instead of returning an
                    // empty list.
                    throw new ArgumentOutOfRangeException("group", group, null);
            }
        }

        public List<IIapProduct> GetIapProducts()
        {
            return _iapService.GetProducts();
        }

        public ShopProduct GetShopProduct(string productCode)
        {
            var product = _shopRepository.GetShopProductByCode(productCode);
            // A missing product throws with the code in the message instead of returning null, so
            // callers such as SubtractCoins never receive null.
            if (product == null)
                throw new Exception("Shop product not found: " + productCode);
            return product;
        }
    }
}
