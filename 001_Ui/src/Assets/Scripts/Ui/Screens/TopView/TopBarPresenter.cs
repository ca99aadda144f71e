/*
 * Feeds the top bar view with the player's energy, the energy refill countdown, an
 * unlimited-energy boost countdown and the coin count, and passes icon clicks and application
 * quit/pause calls on. The constructor checks for an active unlimited-energy boost and, if one
 * exists, starts a stream that polls the boost once per second. AttachView connects the energy
 * timer and subscribes to energy changes; each energy change keeps or drops the timer
 * subscription. While the boost is active, refill timer ticks are ignored so the boost countdown
 * owns the remaining-time display. DetachView disposes the timer subscription and everything held
 * in _compositeDisposable.
 */
using System;
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Domain.Repository;
using Assets.Scripts.Ui.Base;
using Boost;
using Data;
using Domain.Model;
using UniRx;
using UnityEngine;
using Utils;

namespace Assets.Scripts.Ui.Screens.TopView
{
    public class TopBarPresenter : BasePresenter<ITopBarView>
    {
        private readonly IPlayerRepository _playerRepository;
        private readonly PlayerEnergyRepository _playerEnergyRepository;
        private readonly GetActiveBoostDomainService _getActiveBoostDomainService;
        private readonly CompositeDisposable _compositeDisposable;
        /// <summary>
        /// The live refill-timer subscription. It is kept outside _compositeDisposable so it can be
        /// swapped or dropped on its own.
        /// </summary>
        private IDisposable _energyTimerDisposable;
        /// <summary>
        /// Non-null only while the unlimited-energy polling stream runs, so it also serves as the
        /// "already running" flag.
        /// </summary>
        private IDisposable _unlimitedEnergyDisposable;

        public TopBarPresenter(
            IPlayerRepository playerRepository,
            PlayerEnergyRepository playerEnergyRepository,
            GetActiveBoostDomainService getActiveBoostDomainService)
        {
            _playerRepository = playerRepository;
            _playerEnergyRepository = playerEnergyRepository;
            _getActiveBoostDomainService = getActiveBoostDomainService;
            _compositeDisposable = new CompositeDisposable();
            // The composite must be created before this call, because StartUnlimitedEnergyTimer
            // adds its stream to it.
            _getActiveBoostDomainService.Execute(BoostEffect.UnlimitedEnergy).IfSome(_ => StartUnlimitedEnergyTimer());
        }

        public void AttachView(ITopBarView topBarView)
        {
            base.AttachView(topBarView);

            SuscribeToEnergyTimer();
            // This subscription is added to _compositeDisposable, so DetachView ends it.
            _playerEnergyRepository.GetPlayerEnergyObservable().Subscribe(OnPlayerEnergyChanged)
                .AddTo(_compositeDisposable);
        }

        public void DetachView()
        {
            base.DetachView();
            _energyTimerDisposable?.Dispose();
            // This ends the energy subscription and the unlimited-energy stream, since both were
            // added with AddTo.
            _compositeDisposable.Dispose();
        }

        private void SuscribeToEnergyTimer()
        {
            // Connect starts the shared timer source so that subscribers receive ticks; the
            // connection it returns is not kept.
            _playerEnergyRepository.GetTimerObservable().Connect();
            // Disposing first leaves exactly one timer subscription, so repeated calls from energy
            // changes do not stack handlers.
            _energyTimerDisposable?.Dispose();
            _energyTimerDisposable = _playerEnergyRepository.GetTimerObservable().Subscribe(OnEnergyTimerChanged);
        }

        /// <summary>
        /// When energy is below max, the timer is subscribed to again on every change. Each call
        /// disposes the previous subscription before replacing _energyTimerDisposable.
        /// </summary>
        private void OnPlayerEnergyChanged(int energy)
        {
            var hasMaxEnergy = _playerEnergyRepository.HasMaxEnergy();

            GetView().SetPlayerEnergy(energy);
            if (!hasMaxEnergy)
            {
                SuscribeToEnergyTimer();
            }
            else
            {
                GetView().ShowFullEnergy();
                DesubcribeToEnergyTimer();
            }
        }
        
        private void DesubcribeToEnergyTimer()
        {
            _energyTimerDisposable.Dispose();
        }

        private void OnEnergyTimerChanged(long time)
        {
            // UpdateUnlimitedEnergy writes SetEnergyRemainingTime every second while the boost
            // lasts, so refill ticks are skipped then to keep the two countdowns from overwriting
            // each other.
            var hasUnlimitedEnergyBoost = _getActiveBoostDomainService.Execute(BoostEffect.UnlimitedEnergy).HasValue();
            
            if (!hasUnlimitedEnergyBoost)
            {
                var hasMaxEnergy = _playerEnergyRepository.HasMaxEnergy();

                GetView().SetEnergyRemainingTime(time);
                // The full-energy state is shown only at max energy with the countdown at or below
                // zero. For example, time 0 shows it, while time 5 only updates the countdown.
                if (hasMaxEnergy && HasNotMoreTime(time))
                {
                    GetView().ShowFullEnergy();
                }
            }
        }

        private bool HasNotMoreTime(long time)
        {
            return time <= 0;
        }

        public void SetValues()
        {
            IPlayer player = _playerRepository.Get();
            PlayerProfile profile = player.PlayerProfile;
            GetView().SetSoftCash(profile.Coins);
        }

        public void HandleConfigButton()
        {
            GetView().ShowUserPreferences();
        }

        public void OnApplicationQuit()
        {
            _playerEnergyRepository.SaveTimestamp();
        }

        public void OnApplicationQuitPauseStatus()
        {
            _playerEnergyRepository.restoreTimerStats();
        }

        public void OnCoinsIconClicked()
        {
            GetView().ShowCoinModalText();
        }

        public void OnEnergyIconClicked()
        {
            GetView().ShowEnergyModalText();
        }

        public void ShowUnlimitedEnergy()
        {
            // This prevents a second polling stream while one is running; the field is cleared
            // again in OnUnlimitedEnergyEnded.
            if (_unlimitedEnergyDisposable == null)
            {
                StartUnlimitedEnergyTimer();
            }
        }

        private void StartUnlimitedEnergyTimer()
        {
            // Interval first fires after one second, not at once. TakeWhile completes the stream
            // at the first tick with no active boost, and completion calls OnUnlimitedEnergyEnded.
            _unlimitedEnergyDisposable = Observable.Interval(TimeSpan.FromSeconds(1))
                .Select(_ => _getActiveBoostDomainService.Execute(BoostEffect.UnlimitedEnergy))
                .TakeWhile(maybeBoost => maybeBoost.HasValue())
                .Select(maybeBoost => maybeBoost.Value)
                .Subscribe(UpdateUnlimitedEnergy, OnUnlimitedEnergyEnded)
                .AddTo(_compositeDisposable);
        }

        private void OnUnlimitedEnergyEnded()
        {
            // Replaying the current energy value either resubscribes the refill timer or shows
            // full energy, which restores the normal display once the boost ends.
            OnPlayerEnergyChanged(_playerEnergyRepository.GetPlayerEnergyObservable().Value);
            _unlimitedEnergyDisposable = null;
            GetView().ShowNormalEnergyIcon();
        }

        private void  UpdateUnlimitedEnergy(ActiveBoost activeBoost)
        {
            // The remaining seconds are activation time plus duration minus the current UTC time,
            // and the cast truncates toward zero. For example, a 30-minute boost with 1770.4
            // seconds elapsed leaves 29.6, shown as 29.
            long seconds = (long) (activeBoost.ActivationTime + activeBoost.Duration - DateTime.UtcNow).TotalSeconds;
            GetView().SetEnergyRemainingTime(seconds);
            GetView().ShowUnlimitedEnergyIcon();
        }
    }
}
