/*
 * Shop view contract. Each of the three product methods fills one section from a list of product
 * models, while the coin pop-up and the coin reward take their own data models.
 */
using System.Collections.Generic;
using Assets.Scripts.Ui.Base;
using Ui.Models;

namespace Ui.Screens.Shop
{
    public interface IShopView : BaseViewContract
    {
        void ShowChestProducts(List<ShopProductModel> products);
        void ShowCoinProducts(List<ShopProductModel> products);
        void ShowSpecialOfferProducts(List<ShopProductModel> products);
        void ShowCoinsPopup(CoinProductDataModel product);
        void ShowCoinReward(CoinRewardDataModel coinRewardDataModel);
        void EnableBuyButtons();
    }
}
