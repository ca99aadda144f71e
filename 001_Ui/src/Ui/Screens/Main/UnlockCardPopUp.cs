/*
 * A pop-up that shows an unlocked card's localized name and token texture from a card code passed
 * in through SetData. Its accept button closes it; that listener is added in Start after the base
 * screen's Start.
 */
using Assets.Scripts.Ui.Base;
using Assets.Scripts.Ui.Screens.Base;
using UnityEngine;
using UnityEngine.Events;
using System;
using Assets.Scripts.Localization;
using UnityEngine.UI;
using System.Collections.Generic;
using Ui.Widgets;
using Utils.Subscriber;

namespace Ui.Screens.Main
{
    public class UnlockCardPopUp : BaseUIScreen<IUnlockCardPopUp>, IUnlockCardPopUp, IDataSettableUIScreen<UnlockCardData>, BaseViewContract
    {
        [SerializeField] private Text _cardNameText;
        [SerializeField] private RawImage _cardTokenImage;
        [SerializeField] private Button _acceptButton;

        private void Start()
        {
            base.Start();
            _acceptButton.onClick.AddListener(CloseUI);
        }

        public void SetData(UnlockCardData data)
        {
            SetName(data.GetCardCode());
            SetToken(data.GetCardCode());
        }

        private void SetToken(string cardCode)
        {
            try
            {
                // A failed texture lookup is only written to the console; the previous texture
                // stays and the pop-up remains usable.
                Texture cardTexture = CardViewUtils.GetPopUpTexture(cardCode);
                _cardTokenImage.texture = cardTexture;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        private void SetName(string cardCode)
        {
            // The card code fills the "code" parameter of the label's localization template, so
            // the Text needs a LabelLocalization component.
            var localizableParameters = new Dictionary<string, object> {{ "code", cardCode }};
            _cardNameText.GetComponent<LabelLocalization>().RefreshTemplateLabel(localizableParameters);
        }
        
        IRxHttpResolution BaseViewContract.GetUiResolution()
        {
            return GetUiResolution();
        }}
}
