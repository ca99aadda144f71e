/*
 * Fills an IShopSingleItemView from the first item of a shop product. Coin items show their amount
 * and the body currency icon, and other item types hide the amount. The cost type then decides
 * between a coin price with the button currency icon and a money price.
 */
using Domain.Model.Shop;
using Ui.Models;

namespace Ui.Widgets.Shop
{
    public class ShopItemPresenter
    {
        private readonly ShopProductModel _shopProduct;
        private IShopSingleItemView _view;

        public ShopItemPresenter(ShopProductModel shopProduct)
        {
            _shopProduct = shopProduct;
        }

        public void AttachView(IShopSingleItemView view)
        {
            _view = view;
            InitializeView();
        }

        private void InitializeView()
        {
            // Any items after index 0 are ignored.
            ShopItemModel itemModel = _shopProduct.Items[0];
            _view.ShowItem(itemModel.Code);
            _view.SetTitle(itemModel.Name);

            if (itemModel.Type == ProductItemType.Coin)
            {
                _view.ShowItemAmount(itemModel.Amount);
                _view.SetEnableBodyCurrencyIcon();
            }
            else
            {
                _view.HideItemAmount();
            }

            switch (_shopProduct.CostType)
            {
                // Cost types other than Coin and Market produce no cost call.
                case Domain.Model.Shop.CostType.Coin:
                    _view.ShowCoinsCost(_shopProduct.Cost);
                    _view.SetEnableButtonCurrencyIcon();
                    break;
                case Domain.Model.Shop.CostType.Market:
                    _view.ShowMoneyCost(_shopProduct.Cost);
                    break;
            }
        }
    }
}
