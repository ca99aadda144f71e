/*
 * Quit-level confirmation popup: cancel closes it directly, while accept is exposed as a click
 * observable, so the subscriber decides what accepting does and can close the popup through Close.
 */
using Assets.Scripts.Ui.Base;
using Assets.Scripts.Ui.Screens.Base;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Utils.Subscriber;

namespace Ui.Screens.Quit
{
    public class QuitLevelPopUp : BaseUIScreen<QuitLevelPopUp>, IQuitLevelPopUp
    {
        [SerializeField] private Button _acceptButton;
        [SerializeField] private Button _cancelButton;

        void Start()
        {
            base.Start();
            _cancelButton.onClick.AddListener(CloseUI);
        }

        public IObservable<Unit> SubscribeToAccept()
        {
            return _acceptButton.OnClickAsObservable();
        }

        public void Close()
        {
            CloseUI();
        }

        IRxHttpResolution BaseViewContract.GetUiResolution()
        {
            return GetUiResolution();
        }
    }
}
