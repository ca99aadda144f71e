/*
 * Cheat screen view that adds only a show or hide toggle to BaseViewContract.
 */
namespace Ui.Screens.Battle.Cheats
{
    using Assets.Scripts.Ui.Base;

    public interface IBattleCheatScreen : BaseViewContract
    {
        void ShowCheats(bool show);
    }
}
