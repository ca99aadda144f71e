/*
 * Shop service contract. Coin purchases and the purchase stream are observables of PurchaseResult,
 * and GetPurchaseObservable takes an error callback, while BuyWithMoney returns nothing. It also
 * lists products by group and IAP products, fetches one product, and logs views and purchases.
 */
using System;
using System.Collections.Generic;
using Domain.Model.Shop;
using Domain.Service.Iap;
using UniRx;

namespace Domain.Service
{
    public interface IShopService
    {
        IObservable<PurchaseResult> GetPurchaseObservable(Action onErrorAction);
        IObservable<PurchaseResult> BuyWithCoins(string productId);
        void BuyWithMoney(string productId);
        List<Product> GetProducts(ShopProductGroup group);
        List<IIapProduct> GetIapProducts();
        Product GetShopProduct(string productId);
        IObservable<int> InitializeTurboProduct();
        
        void LogShowProductInfo(string productId);
        void LogBuyProduct(string productId);
    }
}
