/*
 * Welcome view contract whose only operation of its own is closing.
 */
using Assets.Scripts.Ui.Base;

namespace Ui.Screens.Welcome
{
    public interface IWelcomeView : BaseViewContract
    {
        void Close();
    }
}
