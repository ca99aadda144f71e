namespace Ui.Widgets.Shop
{
    /// <summary>
    /// Popup that shows one coin product before it is bought.
    /// </summary>
    public interface IShopCoinsPopupView
    {
    }
}
