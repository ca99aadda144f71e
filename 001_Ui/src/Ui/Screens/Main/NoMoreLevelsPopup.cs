/*
 * A pop-up that closes when its accept button is pressed. The listener is added in Start after the
 * base screen's Start, and the BaseViewContract resolution call is forwarded to the base screen.
 */
using Assets.Scripts.Ui.Base;
using Assets.Scripts.Ui.Screens.Base;
using Garvotor;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Utils.Subscriber;

namespace Ui.Screens.Main
{
    public class NoMoreLevelsPopup : BaseUIScreen<INoMoreLevelsPopup>, INoMoreLevelsPopup, BaseViewContract
    {
        [SerializeField] private Button _acceptButton;
        
        private void Start()
        {
            base.Start();
            _acceptButton.onClick.AddListener(CloseUI);
        }
        
        IRxHttpResolution BaseViewContract.GetUiResolution()
        {
            return GetUiResolution();
        }
    }}
