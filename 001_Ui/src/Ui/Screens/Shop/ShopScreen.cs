/*
 * Builds the shop screen from presenter callbacks. Each product group is instantiated from a
 * Resources prefab into a named slot of its holder, and a hidden coins popup is kept for single
 * coin products. Start fills the sprite lookup and creates the popup before the presenter is
 * attached, because product views need the sprites and the presenter may call into the popup.
 * Buying checks that the player can afford the product, starts the purchase, and disables the
 * popup's buy button until the presenter re-enables it. OnDestroy detaches the presenter.
 */
namespace Ui.Screens.Shop
{
    using System;
    using System.Collections.Generic;
    using Assets.Scripts.Ui.Base;
    using Assets.Scripts.Ui.Screens.Base;
    using global::Domain.Service;
    using global::Injection.Components;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using Ui.Models;
    using Ui.Widgets.Shop;

    public class ShopScreen : BaseUIScreen<IShopView>, IShopView
    {
        private const string TidNotEnoughMoney = "TID_no_coins";
        private const string ShopSingleItemDefaultPrefab = "UI/Views/Shop/SingleItemDefault";
        private const string ShopDoubleItemDefaultPrefab = "UI/Views/Shop/DoubleItemDefault";
        private const string ChestsSlots = "ChestSlots";
        private const string CoinsSlots = "CoinSlots";
        private const string SpecialOfferSlots = "SpecialOfferSlot";
        private const string ShopCoinsPopup = "UI/Screens/ShopCoinsPopup";
        private const string ShopItemPopup  = "UI/Screens/ShopItemPoPup";

        public GameObject StarterPackHolder;
        public GameObject SpecialOfferHolder;
        public GameObject ChestsHolder;
        public GameObject CoinsHolder;
        public ItemSprite[] ItemSprites;

        private ShopPresenter _presenter;
        private Dictionary<string, GameObject> _itemAssetByItemId;
	    private ShopCoinsPopupView _coinsPopup;

        private void Start()
        {
	        base.Start();
            InitializeSprites();
            InitializePopups();

            var applicationComponent = ApplicationContext.Get().GetApplicationComponent();
            // The field is set before AttachView is called, so product views built during
            // attachment can already call _presenter.CanBuy.
            _presenter = new ShopPresenter(applicationComponent.GetShopService(),
                applicationComponent.GetLocalizationManager(), applicationComponent.GetPlayerRepository(), applicationComponent.GetArenaService());
            _presenter.AttachView(this);
            UiManager.ShowDock();
            
        }

        private void InitializePopups()
        {
	        _coinsPopup = InstantiateAndInitialize<ShopCoinsPopupView>(ShopCoinsPopup);
	        _coinsPopup.OnBuyProduct += OnBuyProduct;
        }
        
        private T InstantiateAndInitialize<T>(string path) where T : MonoBehaviour
        {
            // The popup starts inactive under this screen and keeps its local layout, because the
            // world position is not kept.
            var popup = Resources.Load<T>(path);
            var popupInstance = Instantiate(popup);
            popupInstance.gameObject.SetActive(false);
            popupInstance.gameObject.transform.SetParent(transform, false);
            return popupInstance;
        }
        
        private void OnBuyProduct(string productId)
        {
	        // Without enough coins, no purchase starts and a modal text is shown instead.
	        bool canBuy = _presenter.CanBuy(productId);
	        if (canBuy)
	        {
		        _presenter.BuyProduct(productId);
		        // The button stays disabled until the presenter's transaction-finished callback
		        // calls EnableBuyButtons.
		        DisableBuyButtons();
	        }
	        else
	        {
		        UiManager.ShowModalText(TidNotEnoughMoney);   
	        }
        }

        private void InitializeSprites()
        {
            _itemAssetByItemId = new Dictionary<string, GameObject>();
            foreach (ItemSprite itemSprite in ItemSprites)
            {
                // Add throws if two entries share a code.
                _itemAssetByItemId.Add(itemSprite.Code, itemSprite.Asset);
            }
        }

        public void ShowChestProducts(List<ShopProductModel> products)
        {
            ShowProducts<ShopSingleItemView>(products, ShopSingleItemDefaultPrefab, ChestsSlots, ChestsHolder);
        }

        public void ShowCoinProducts(List<ShopProductModel> products)
        {
            ShowProducts<ShopSingleItemView>(products, ShopSingleItemDefaultPrefab, CoinsSlots, CoinsHolder);
        }
        
        public void ShowSpecialOfferProducts(List<ShopProductModel> products)
        {
	        ShowProducts<ShopDoubleItemView>(products, ShopDoubleItemDefaultPrefab, SpecialOfferSlots, SpecialOfferHolder);
        }

        public void ShowCoinsPopup(CoinProductDataModel product)
        {
	        _coinsPopup.SetData(product);
	        _coinsPopup.Show();
        }

        public void ShowCoinReward(CoinRewardDataModel coinRewardDataModel)
        {
	        UiManager.ShowAddCoinInTopBar(coinRewardDataModel.OldPlayerCoin, coinRewardDataModel.NewPlayerCoin);
	        // Hiding here closes the popup after a coin reward from either purchase path.
	        _coinsPopup.Hide();
        }

        public void EnableBuyButtons()
        {
	        // Only the coins popup's button is affected.
	        _coinsPopup.SetBuyButtonColor(true);
        }

        private void DisableBuyButtons()
        {
	        _coinsPopup.SetBuyButtonColor(false);
        }
	    
		private void ShowProducts<T>(List<ShopProductModel> products, string productHolderPrefab, string itemHolderPrefab, GameObject container)
			where T : IShopItemView
		{
			foreach (ShopProductModel product in products)
			{
				MonoBehaviour productGO = Resources.Load<MonoBehaviour>(productHolderPrefab);
				MonoBehaviour mono = Instantiate(productGO);
				// Each view goes into the child of container named by itemHolderPrefab, which is a
				// slot name, not a prefab path.
				mono.gameObject.transform.SetParent(container.transform.Find(itemHolderPrefab), false);
				T shopItemView = mono.GetComponent<T>();
				shopItemView.SetProduct(product, _itemAssetByItemId);
				// The cost color reflects whether the product was affordable when the view was
				// built, and it is not refreshed here after the coin count changes.
				bool enabled = _presenter.CanBuy(product.ProductId);
				shopItemView.SetEnableCostColor(enabled);
				shopItemView.OnShowProduct += delegate(string productId)
				{
					_presenter.ShowInfo(productId);
				};
			}

			// A holder is switched on only when its group has products; an empty group leaves it
			// as it was.
			if (products.Count > 0)
			{
				container.SetActive(true);
			}
		}

		private void OnDestroy()
		{
			// Disposes the presenter's store purchase subscription.
			_presenter.DetachView();
		}
		
		public delegate void BuyProductHandler ( string productId );
		
		public delegate void ShowProductHandler ( string productId );
		
		/// <summary>
		/// Marked Serializable so the ItemSprites array can be filled in the Inspector.
		/// </summary>
		[Serializable]
		public struct ItemSprite
		{
			public string Code;
			public GameObject Asset;
		}
    }
}
