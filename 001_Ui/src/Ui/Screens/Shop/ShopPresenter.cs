/*
 * Turns shop catalog products into view models, shows them by group, and sends buy and info
 * requests to the shop service. AttachView subscribes to store purchase results first. It then
 * waits for the turbo product setup to emit before it loads any products. Every shown product is
 * kept in _products, which GetProduct searches by id. Coin purchases and store purchases both end
 * in the same reward display. DetachView must follow AttachView, since it disposes the store
 * subscription.
 */
namespace Ui.Screens.Shop
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Assets.Scripts.Domain.Repository;
    using Assets.Scripts.Localization;
    using Assets.Scripts.Ui.Base;
    using global::Domain.Model.Shop;
    using global::Domain.Service;
    using global::Domain.Service.Iap;
    using Garvotor.Logger;
    using Ui.Models;
    using UniRx;
    using CostType = global::Domain.Model.Shop.CostType;
    using ShopProductModel = global::Ui.Models.ShopProductModel;


    public class ShopPresenter : BasePresenter<IShopView>
    {
        private readonly List<ShopProductModel> _products;
        private readonly IShopService _shopService;
        private readonly ILocalizationManager _localizationManager;
	    private readonly IPlayerRepository _playerRepository;
	    private readonly IArenaService _arenaService;
	    private IDisposable _subscription;
      
        public ShopPresenter(IShopService shopService, ILocalizationManager localizationManager, IPlayerRepository playerRepository, IArenaService arenaService)
        {
            _products = new List<ShopProductModel>();
            _shopService = shopService;
            _localizationManager = localizationManager;
	        _playerRepository = playerRepository;
	        _arenaService = arenaService;
        }

        public void AttachView(IShopView view)
        {
            // Store purchase handling is set up before any product is shown or bought.
            base.AttachView(view);

            AttachIapHandlers();

            _shopService.InitializeTurboProduct()
                .Subscribe(
                    result => { InitializeProducts(); }
                );
        }

        /// <summary>
        /// Declared with new, so it runs only when called through a ShopPresenter reference, as
        /// ShopScreen does.
        /// </summary>
        public new void DetachView()
        {
            base.DetachView();
            DettachIapHandlers();
        }
        
        private void InitializeProducts()
        {
            // Store product data is fetched once and shared by all three groups, to check market
            // products and to read their prices.
            List<IIapProduct> iapProducts = _shopService.GetIapProducts();

            var chestProducts = ProductsToModels(_shopService.GetProducts(ShopProductGroup.Chest), iapProducts);
            // Each group is appended, so _products holds the products of all three groups for
            // GetProduct.
            _products.AddRange(chestProducts);
            GetView().ShowChestProducts(chestProducts);

            var coinProducts = ProductsToModels(_shopService.GetProducts(ShopProductGroup.Coin), iapProducts);
            _products.AddRange(coinProducts);
            GetView().ShowCoinProducts(coinProducts);
            
            var specialOfferProducts = ProductsToModels(_shopService.GetProducts(ShopProductGroup.SpecialOffer), iapProducts);
            _products.AddRange(specialOfferProducts);
            GetView().ShowSpecialOfferProducts(specialOfferProducts);
        }

        public void BuyProduct(string productId)
        {
            DLog.InfoFormat("Buying item {0}", productId);
            ShopProductModel product = GetProduct(productId);

	        _shopService.LogBuyProduct(productId);
            // Products whose cost type is neither coin nor market are logged but not bought.
            if (product.CostType == CostType.Coin)
            {
                BuyWithCoins(product);
            }
            else if (product.CostType == CostType.Market)
            {
                BuyWithMoney(product);
            }
        }

        public void ShowInfo(string productId)
        {
            DLog.InfoFormat("Showing Info item {0}", productId);
	        _shopService.LogShowProductInfo(productId);
            ShopProductModel product = GetProduct(productId);
            // A product with no items has nothing to show.
            if (product.Items.Count == 0)
            {
                return;
            }
                
            // A single coin item opens the coins popup; a single item of any other type does
            // nothing.
            if (product.Items.Count == 1)
            {
                ShopItemModel item = product.Items[0];
                if (item.Type == ProductItemType.Coin)
                {
                    CoinProductDataModel dataModel = CoinProductToViewModel(product);
                    GetView().ShowCoinsPopup(dataModel);
                }
	            
	            return;
            }

            // Products with several items skip the info popup and go straight to purchase.
            if (product.CostType == CostType.Market)
            {
                BuyWithMoney(product);
            }
            else if (product.CostType == CostType.Coin)
            {
                BuyWithCoins(product);
            }
        }
        
        private CoinProductDataModel CoinProductToViewModel(ShopProductModel product)
        {
            // Only the first item is used; ShowInfo calls this only for single-item coin products.
            ShopItemModel item = product.Items[0];
	        string code = product.ProductId;
	        bool canBuy = CanBuy(code);
	        return new CoinProductDataModel(product.CostType, product.Cost, code, 
                GetItemName(item.Code), item.Amount, canBuy);
        }

        private ShopProductModel GetProduct(string code)
        {
            // Single throws when no product, or more than one, has this id, so the id must come
            // from a product that was shown.
            return _products.Single(p => p.ProductId == code);
        }

        private int GetCurrentArenaOrdinal()
        {
            return _arenaService.GetCurrentArenaForPlayer().Ordinal;
        }
        
        private List<ShopProductModel> ProductsToModels(List<Product> products, List<IIapProduct> iapProducts)
        {
            return products.Where(p => FilterInvalidProducts(p, iapProducts)).Select(
                p => ProductToViewModel(p, iapProducts)).ToList();
        }

        private bool FilterInvalidProducts(Product product, List<IIapProduct> iapProducts)
        {
            // Coin products always pass. A market product passes only if exactly one store product
            // has its id, and SingleOrDefault throws if two do. Any other cost type is dropped.
            return product.CostType == CostType.Coin || 
                   (product.CostType == CostType.Market && iapProducts.SingleOrDefault(p=>product.ProductId == p.ProductId) != null);
        }

        private ShopProductModel ProductToViewModel(Product product, List<IIapProduct> iapProducts)
        {
            // Market prices use the store's localized string, and coin prices print the numeric
            // cost. Single finds a match here because the filter already required exactly one.
            String cost = product.CostType == CostType.Market ? iapProducts.Single(p=>product.ProductId == p.ProductId).LocalizedPriceString : product.Cost.ToString();
            var items = product.Items.Select(
                item => new ShopItemModel(item.Code, item.Amount, item.Type, GetItemName(item.Code))).ToList();
            return new ShopProductModel(product.CostType, cost, product.ProductId, items);
        }

        private string GetItemName(string itemCode)
        {
            // Item names are looked up under the key TID_ followed by the item code.
            return _localizationManager.GetText($"TID_{itemCode}", 256);
        }

        private void BuyWithMoney(ShopProductModel product)
        {
            // There is no callback here; the result comes back through the purchase observable
            // subscribed in AttachIapHandlers.
            _shopService.BuyWithMoney(product.ProductId);
        }

        private void BuyWithCoins(ShopProductModel product)
        {
            // The purchase result drives the same reward display as a store purchase.
            _shopService.BuyWithCoins(product.ProductId)
                .Subscribe(
                    purchaseResult =>
                    {
                        ShowChestReward(purchaseResult);
                        ShowCoinReward(purchaseResult);
                    }
                );
        }

	    private void ShowCoinReward(PurchaseResult purchaseResult)
	    {
		    // Only the first coin reward is animated.
		    if (purchaseResult.CoinRewards.Count > 0)
		    {
			    CoinReward item = purchaseResult.CoinRewards[0];
			    int newPlayerCoins = _playerRepository.Get().PlayerProfile.Coins;
			    // This treats the profile as already holding the new total and derives the old one
			    // from it; for example, 1500 coins after a 500 reward animates from 1000 to 1500.
			    int oldPlayerCoins = newPlayerCoins - item.Amount;
			    GetView().ShowCoinReward(new CoinRewardDataModel(oldPlayerCoins, newPlayerCoins));
		    }
	    }

	    private void ShowChestReward(PurchaseResult purchaseResult)
	    {
	    }

        private void DettachIapHandlers()
        {
	        // AttachIapHandlers must have run first, since this disposes the subscription that
	        // method stores.
	        _subscription.Dispose();
        }

        private void AttachIapHandlers()
        {
	        // Runs when the service reports that a transaction has finished, and re-enables the
	        // buy buttons that ShopScreen disabled when the purchase started.
	        Action onTransactionFinished = () => {
		        GetView().EnableBuyButtons();
	        };
	        
            _subscription = _shopService.GetPurchaseObservable(onTransactionFinished)
		        .Subscribe(
			        purchaseResult =>
			        {
				        ShowChestReward(purchaseResult);
				        ShowCoinReward(purchaseResult);
			        }
		        );
        }

	    public bool CanBuy(string productId)
	    {
		    // A product costing 200 coins can be bought with 200 or more coins, but not with 150.
		    Product item = _shopService.GetShopProduct(productId);
		    // A market product is paid in the store, so only a coin product needs the coin balance.
		    return item.CostType == CostType.Market || _playerRepository.Get().PlayerProfile.Coins >= item.Cost;
	    }
    }
}
