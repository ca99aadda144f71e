/*
 * Popup that shows a coin product and raises OnBuyProduct with its product id when the buy button
 * is clicked. SetData only stores the product and marks the view dirty. The next Update copies the
 * title, amount and cost into the labels once and then clears the flag. Pressing back hides the
 * popup.
 */
using UnityEngine;
using UnityEngine.UI;
using Ui.Screens.Shop;
using Ui.Models;
using DG.Tweening;

namespace Ui.Widgets.Shop
{
    public class ShopCoinsPopupView : MonoBehaviour, IShopCoinsPopupView, BackButton.IBackPressedHandler
    {
        public Text Title;
        public Button BuyButton;
        public Text Price;
        public Text Amount;
        public Button CloseButton;

        private CoinProductDataModel _product;
        private bool _isDirty;
        /// <summary>
        /// Starts with an empty delegate so the event can be raised without a null check.
        /// </summary>
        public event ShopScreen.BuyProductHandler OnBuyProduct = delegate(string arg) {};

        void Start()
        {
            // Reads _product when clicked, not at Start, so it always uses the most recent
            // SetData.
            BuyButton.onClick.AddListener(() => OnBuyProduct(_product.ProductId));
            CloseButton.onClick.AddListener(Hide);
        }

        public void SetData(CoinProductDataModel product)
        {
            _product = product;
            _isDirty = true;
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        void Update()
        {
            if (!_isDirty) return;
            // The dirty flag stays set while there is no product, so the labels fill as soon as a
            // product arrives.
            if (_product == null) return;

            Title.text = _product.Title;
            Amount.text = _product.Amount.ToString();
            Price.text = _product.Cost;
            SetBuyButtonColor(_product.BuyEnable);

            _isDirty = false;
        }

        public void Hide() 
        {
            gameObject.SetActive(false);
        }

        public void SetBuyButtonColor(bool isEnable)
        {
            // Only the price text changes color, white when enabled and the shared disabled color
            // otherwise.
            Price.color = isEnable ? Color.white : global::Utils.Colors.DisabledShopPopUpTextColor;
        }

        public int GetOrder()
        {
            return 100;
        }

        public bool OnBackPressed()
        {
            // Returning true after hiding reports that the back press was handled.
            Hide();
            return true;
        }
    }
}
