/*
 * Top bar view: sets soft cash and energy, and animates coin gains and energy use, the latter with
 * a DOTween callback. It also shows the energy timer, the energy icons and modal texts, and opens
 * the shop or preferences.
 */
using Assets.Scripts.Ui.Base;
using DG.Tweening;

namespace Assets.Scripts.Ui.Screens.TopView
{
    public interface ITopBarView : BaseViewContract
    {
        void SetInfo();
        void SetSoftCash(int cash);
        void ShowShopScreen();
        void ShowAddCoinAnimation(int oldValue, int newValue);
        void ShowUserPreferences();
        void SetEnergyRemainingTime(long time);
        void SetPlayerEnergy(int energy);
        void ShowFullEnergy();
        void ShowCoinModalText();
        void ShowEnergyModalText();
        void ShowConsumeEnergyInTopBar(int playerEnergy, TweenCallback callback);
        void ShowUnlimitedEnergyIcon();
        void ShowNormalEnergyIcon();
    }
}
