/*
 * Fills an IShopDoubleItemView from a two-item shop product. AttachView stores the view and pushes
 * everything at once: the left item comes from Items[0] and the right from Items[1]. The product
 * must therefore have at least two items.
 */
using Ui.Models;

namespace Ui.Widgets.Shop
{
    public class ShopDoubleItemPresenter
    {
        private readonly ShopProductModel _shopProduct;
        private IShopDoubleItemView _view;

        public ShopDoubleItemPresenter(ShopProductModel shopProduct)
        {
            _shopProduct = shopProduct;
        }

        public void AttachView(IShopDoubleItemView view)
        {
            _view = view;
            InitializeView();
        }

        private void InitializeView()
        {
            ShopItemModel leftItem = _shopProduct.Items[0];
            ShopItemModel rightItem = _shopProduct.Items[1];

            _view.ShowLeftItem(leftItem.Code);
            _view.SetLeftItemName(leftItem.Name);
            _view.SetRightItemName(rightItem.Name);
            _view.ShowRightItem(rightItem.Code);

            // Amounts are shown only when greater than 1, so a single unit of an item shows no
            // count.
            if (leftItem.Amount > 1)
            {
                _view.ShowLeftItemAmount(leftItem.Amount);
            }

            if (rightItem.Amount > 1)
            {
                _view.ShowRightItemAmount(_shopProduct.Items[1].Amount);
            }

            // Cost types other than Coin and Market leave the cost unset.
            switch (_shopProduct.CostType)
            {
                case Domain.Model.Shop.CostType.Coin:
                    _view.ShowCoinsCost(_shopProduct.Cost);
                    break;
                case Domain.Model.Shop.CostType.Market:
                    _view.ShowMoneyCost(_shopProduct.Cost);
                    break;
            }
        }
    }
}
