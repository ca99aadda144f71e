/*
 * Runs the out-of-energy purchase at a fixed coin cost. OnViewStarted shows the cost and enables
 * buying only when the profile holds at least that many coins. Accepting checks the balance again,
 * animates the deduction, starts the purchase use case and disables the button. On success it logs
 * the purchase, moves to battle and closes the view. On error it re-enables the button based on
 * the current balance and logs the exception.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Data.Log.Amplitude;
using Assets.Scripts.Domain.Repository;
using Assets.Scripts.Ui.Base;
using Domain.UseCase;
using Garvotor.Logger;
using UniRx;

namespace Assets.Scripts.Ui.Screens.OutOfEnergyPopUp
{
    public class OutOfEnergyPresenter : BasePresenter<IOutOfEnergyContract>
    {
        /// <summary>
        /// A player with exactly 50 coins can buy; one with 49 gets a disabled button.
        /// </summary>
        private const int CoinCost = 50;

        private readonly PurchaseEnergyUseCase _purchaseEnergyUseCase;
        private readonly IPlayerRepository _playerRepository;
        private readonly IEventLogger _eventLogger;

        public OutOfEnergyPresenter(PurchaseEnergyUseCase purchaseEnergyUseCase, IPlayerRepository playerRepository,
            IEventLogger eventLogger)
        {
            _purchaseEnergyUseCase = purchaseEnergyUseCase;
            _playerRepository = playerRepository;
            _eventLogger = eventLogger;
        }

        public void OnViewStarted()
        {
            GetView().SetBuyButtonEnabled(CanBuyEnergy());
            GetView().SetCoinCost(CoinCost);
        }

        private bool CanBuyEnergy()
        {
            return GetPlayerCoins() >= CoinCost;
        }

        private int GetPlayerCoins()
        {
            return _playerRepository.Get().PlayerProfile.Coins;
        }

        public void OnAcceptButtonClicked()
        {
            if (CanBuyEnergy())
            {
                BuyEnergy();
                // Disabled after the purchase is started; only the error path turns it back on.
                GetView().SetBuyButtonEnabled(false);
            }
        }

        private void LogBuyEnergy()
        {
            var eventData = new Dictionary<string, object>();
            eventData.Add(UserPropertyName.Level.ToString(), _playerRepository.Get().GetCurrentLevel());
            eventData.Add(UserPropertyName.CoinsSpent.ToString(), CoinCost);

            _eventLogger.LogEventWithData(EventName.BuyEnergy, eventData);
        }

        private void BuyEnergy()
        {
            int playerCoins = GetPlayerCoins();
            // The deduction animation runs before the use case reports success or failure.
            GetView().ShowCoinSubstraction(playerCoins, playerCoins - CoinCost);
            _purchaseEnergyUseCase.Execute().Subscribe(_ => { OnPurchaseEnergySuccess(); }, OnPurchaseEnergyError);
        }

        private void OnPurchaseEnergySuccess()
        {
            // Logs the level read from the repository and the fixed cost as coins spent, then
            // starts the battle transition and closes the view.
            LogBuyEnergy();
            StartBattle();
            GetView().Close();
        }

        private void OnPurchaseEnergyError(Exception exception)
        {
            GetView().SetBuyButtonEnabled(CanBuyEnergy());
            DLog.Exception(exception);
        }

        private void StartBattle()
        {
            GetView().TransitionToBattle();
        }

        public void OnRejectButtonClicked()
        {
            GetView().Close();
        }
    }
}
