/*
 * Shop tile for a single item. SetProduct must come before Start, which builds a ShopItemPresenter
 * that drives the Show and Set methods, wires the buy button to OnShowProduct, and then colors the
 * tile. The colors come from the HolderColors entry whose Code matches the product id, or from
 * DefaultColor when none matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ui.Models;
using Ui.Screens.Shop;
using UnityEngine;
using UnityEngine.UI;

namespace Ui.Widgets.Shop
{
    /// <summary>
    /// Serializable so the color sets can be edited in the Inspector. Color1 tints the back, Color2
    /// the shadow and shine, and Color3 the hexagons.
    /// </summary>
    [Serializable]
    public class HolderColor
    {
        public string Code;
        public Color Color1;
        public Color Color2;
        public Color Color3;
    }

    public class ShopSingleItemView : MonoBehaviour, IShopSingleItemView, IShopItemView
    {
        public event ShopScreen.ShowProductHandler OnShowProduct = delegate(string arg){};

        private ShopProductModel _shopProduct;

        public Text Title;
        public Text Cost;
        public Text Amount;
        public GameObject ItemHolder;
        public Button BuyButton;
        public Image ButtonCurrencyIcon;
        public Image BodyCurrencyIcon;
        public List<HolderColor> HolderColors;
        public HolderColor DefaultColor;
        public Image BackColor;
        public Image BackShadow;
        public Image ShinyDown;
        public Image ShinyUp;
        public Image HexagonLeft;
        public Image HexagonCenter;
        public Image HexagonRight;

        private Dictionary<string, GameObject> _itemAssets;
        private GameObject _asset;

        void Start()
        {
            var presenter = new ShopItemPresenter(_shopProduct);
            presenter.AttachView(this);

            BuyButton.onClick.AddListener(() => OnShowProduct(_shopProduct.ProductId));

            SetHolderColors();
        }

        private void SetHolderColors()
        {
            // Single throws if two entries share the product id. No match falls back to
            // DefaultColor.
            var holderColor = HolderColors.Where(color => color.Code == _shopProduct.ProductId).DefaultIfEmpty(DefaultColor).Single();
            BackColor.color = holderColor.Color1;
            BackShadow.color = holderColor.Color2;
            ShinyDown.color = BackShadow.color;
            ShinyUp.color = BackShadow.color;
            HexagonLeft.color = HexagonRight.color = HexagonCenter.color = holderColor.Color3;
        }

        public void SetProduct(ShopProductModel shopProduct, Dictionary<string, GameObject> itemAssets)
        {
            _shopProduct = shopProduct; 
            _itemAssets = itemAssets;
        }

        public void ShowItem(string code)
        {
            // An unknown item code leaves the holder empty instead of throwing.
            if(!_itemAssets.ContainsKey(code))
            {
                return;
            }
            if (_asset == null)
            {
               // Created once, so later calls only reparent the existing asset.
               _asset = Instantiate(_itemAssets[code]);
            }
            _asset.transform.SetParent(ItemHolder.transform, false);
        }

        public void ShowCoinsCost(string cost)
        {
            Cost.text = cost;
        }

        public void ShowItemAmount(int amount)
        {
            Amount.text = amount.ToString();
            Amount.gameObject.SetActive(true);
        }

        public void HideItemAmount()
        {
            Amount.gameObject.SetActive(false);
        }

        public void ShowMoneyCost(string shopProductCost)
        {
            Cost.text = shopProductCost;
        }

        public void SetTitle(string itemName)
        {
            Title.text = itemName;
        }

        public void SetEnableButtonCurrencyIcon()
        {
            ButtonCurrencyIcon.gameObject.SetActive(true);
        }

        public void SetEnableBodyCurrencyIcon()
        {
            BodyCurrencyIcon.gameObject.SetActive(true);
        }

        public void SetEnableCostColor(bool isEnable)
        {
            var colour = new Color(0.48f, 0.49f, 0.57f);
            Cost.color = isEnable ? Color.white : global::Utils.Colors.DisabledShopItemTextColor;
            // Only the disabled case changes the button image's color.
            if(!isEnable)
            {
                BuyButton.GetComponent<Image>().color = colour;
            }
        }
    }
}
