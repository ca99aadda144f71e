/*
 * A popup that offers to buy energy with coins. Start creates an OutOfEnergyPresenter from the
 * application component's use case, player repository and event logger. It then wires the accept
 * and close buttons to that presenter and calls OnViewStarted so the cost and button state get
 * set. The other methods carry out the contract through this screen's widgets and the UI manager.
 */
using Assets.Scripts.Ui.Screens.Base;
using Domain.UseCase;
using Injection.Components;
using UnityEngine;
using UnityEngine.UI;
using Utils.Subscriber;

namespace Assets.Scripts.Ui.Screens.OutOfEnergyPopUp
{
    public class OutOfEnergyPopUp : BaseUIScreen<OutOfEnergyPopUp>, IOutOfEnergyContract
    {
        [SerializeField] private Text _coinCostText;
        [SerializeField] private Button _acceptButton;
        [SerializeField] private Button _closeButton;

        private OutOfEnergyPresenter _presenter;

        private void Start()
        {
            base.Start();
            var applicationComponent = ApplicationContext.Get().GetApplicationComponent();
            _presenter = new OutOfEnergyPresenter(applicationComponent.GetPurchaseEnergyUseCase(),
                applicationComponent.GetPlayerRepository(), applicationComponent.GetAmplitudeEventLogger());

            _presenter.AttachView(this);
            _acceptButton.onClick.AddListener(_presenter.OnAcceptButtonClicked);
            _closeButton.onClick.AddListener(_presenter.OnRejectButtonClicked);
            _presenter.OnViewStarted();
        }

        public void SetCoinCost(int cost)
        {
            _coinCostText.text = cost.ToString();
        }

        public void Close()
        {
            CloseUI();
        }

        public void SetBuyButtonEnabled(bool enable)
        {
            _acceptButton.interactable = enable;
        }

        /// <summary>
        /// Passes the old total, then the new one, to the top bar animation; with the presenter's
        /// 50 coin cost, 120 coins animate to 70.
        /// </summary>
        public void ShowCoinSubstraction(int oldCoins, int newCoins)
        {
            UiManager.ShowAddCoinInTopBar(oldCoins, newCoins);
        }

        /// <summary>
        /// Does not close this popup itself; the presenter calls Close right after this on success.
        /// </summary>
        public void TransitionToBattle()
        {
            UiManager.ShowScreen("SearchingOpponentScreen", true);
            UiManager.HideDock();
            UiManager.HideTopBar();
            UiManager.CloseScreen(AppScreens.MainScreen);
        }
    }
}
