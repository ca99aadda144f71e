/*
 * Shop tile for a bundle of two items. SetProduct must be called before Start, because Start
 * builds a ShopDoubleItemPresenter from the stored product and attaches this view to it. The
 * presenter then calls back into the Show and Set methods. The buy button raises OnShowProduct
 * with the product id.
 */
using System.Collections.Generic;
using Ui.Models;
using Ui.Screens.Shop;
using UnityEngine;
using UnityEngine.UI;

namespace Ui.Widgets.Shop
{
    public class ShopDoubleItemView : MonoBehaviour, IShopDoubleItemView, IShopItemView
    {
        public event ShopScreen.ShowProductHandler OnShowProduct = delegate(string arg){};

        private ShopProductModel _shopProduct;

        public Text LeftItemTitle;
        public Text RightItemTitle;
        public Text Cost;
        public GameObject LeftItemHolder;
        public GameObject RightItemHolder;
        public Button BuyButton;
        public Image Currency;
 
        private Dictionary<string, GameObject> _itemAssets;
        private GameObject _rightAsset;
        private GameObject _leftAsset;

        void Start()
        {
            var presenter = new ShopDoubleItemPresenter(_shopProduct);
            presenter.AttachView(this);

            BuyButton.onClick.AddListener(() => OnShowProduct(_shopProduct.ProductId));
        }

        public void SetProduct(ShopProductModel shopProduct, Dictionary<string, GameObject> itemAssets)
        {
            _shopProduct = shopProduct; 
            _itemAssets = itemAssets;
        }

        public void ShowLeftItem(string code)
        {
            if (_leftAsset == null)
            {
                // Instantiates only on the first call. Later calls reuse that asset even if the
                // code differs, and an unknown code throws because the dictionary is indexed
                // directly.
                _leftAsset = Instantiate(_itemAssets[code]);
            }
            _leftAsset.transform.SetParent(LeftItemHolder.transform, false);
        }

        public void ShowRightItem(string code)
        {
            if (_rightAsset == null)
            {
                _rightAsset = Instantiate(_itemAssets[code]);
            }
            _rightAsset.transform.SetParent(RightItemHolder.transform, false);
        }

        public void ShowLeftItemAmount(int amount)
        {
        }

        public void ShowRightItemAmount(int amount)
        {
        }

        public void ShowCoinsCost(string cost)
        {
            Cost.text = cost;
            // Only coin costs switch the currency icon on, and money costs leave it as it is.
            Currency.gameObject.SetActive(true);
        }

        public void ShowMoneyCost(string shopProductCost)
        {
            Cost.text = shopProductCost;
        }

        public void SetLeftItemName(string leftItemName)
        {
            LeftItemTitle.text = leftItemName;
        }

        public void SetRightItemName(string rightItemName)
        {
            RightItemTitle.text = rightItemName;
        }

        public void SetEnableCostColor(bool isEnable)
        {
            var colour = new Color(0.48f, 0.49f, 0.57f);
            Cost.color = isEnable ? Color.white : global::Utils.Colors.DisabledShopItemTextColor;
            // Only the disabled case tints the button image grey, and enabling does not reset it.
            if (!isEnable)
            {
                BuyButton.GetComponent<Image>().color = colour;
            }
        }
    }
}
