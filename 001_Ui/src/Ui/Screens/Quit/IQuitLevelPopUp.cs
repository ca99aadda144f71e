/*
 * View contract for a pop-up that reports acceptance and can be closed.
 */
using Assets.Scripts.Ui.Base;
using UniRx;

namespace Ui.Screens.Quit
{
    public interface IQuitLevelPopUp : BaseViewContract
    {
        /// <summary>
        /// The stream carries Unit, so subscribers learn only that accept happened, with no data
        /// attached.
        /// </summary>
        IObservable<Unit> SubscribeToAccept();
        void Close();
    }
}
