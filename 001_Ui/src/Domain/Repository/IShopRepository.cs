/*
 * Shop data access. FetchAllProducts and both buy methods return observables, while the offer,
 * starter pack, coin and chest product lists and the lookup by code return values directly.
 */
using System;
using Domain.Model.Shop;
using System.Collections.Generic;
using Domain.Service.Iap;
using UniRx;

namespace Domain.Repository
{
    public interface IShopRepository
    {
        IObservable<int> FetchAllProducts();

        IObservable<PurchaseResult> BuyIapProduct(IapPurchase purchase);

        IObservable<PurchaseResult> BuyProduct(string productId);        

        List<Product> GetOfferProducts();
        
        List<Product> GetStartPackProducts();

        List<Product> GetCoinProducts();

        List<Product> GetChestProducts();

        Product GetShopProductByCode(string productCode);
    }
}
