/*
 * Shop entry contract. SetProduct fills it from a product model and a string-keyed lookup of item
 * assets, and OnShowProduct uses the handler type declared on ShopScreen.
 */
using System.Collections.Generic;
using Ui.Models;
using Ui.Screens.Shop;
using UnityEngine;

namespace Ui.Widgets.Shop
{
    public interface IShopItemView
    {
        void SetProduct(ShopProductModel shopProduct, Dictionary<string, GameObject> itemAssets);
        void SetEnableCostColor(bool isEnable);
        event ShopScreen.ShowProductHandler OnShowProduct;
    }
}
