/*
 * Keeps the player's energy, which refills one unit per cooldown up to a maximum, and saves
 * energy, seconds left and a Unix timestamp to PlayerPrefs so that time spent away is credited on
 * the next start. Initialize must run before the other members, as it sets the limits, rebuilds
 * energy and countdown from the saved values and builds the timer. The timer is a published
 * one-second stream that counts down the shared seconds-left slot and grants energy at each
 * cooldown boundary; it only ticks once connected. Spending energy adds one cooldown to the count,
 * and an active unlimited-energy boost skips spending unless told to ignore it.
 */
using System;
using Boost;
using UniRx;
using UnityEngine;
using Utils;

namespace Data
{
    public class PlayerEnergyRepository
    {
        private const string PlayerEnergy = "PlayerEnergy";
        private const string PlayerEnergyTime = "PlayerEnergyTime";
        private const string PlayerEnergyReloadSeconds = "PlayerEnergyReloadSeconds";

        /// <summary>
        /// Seconds left in the countdown, shared by the timer, ConsumeEnergy and SaveTimestamp; it
        /// can hold more than one cooldown after energy is spent.
        /// </summary>
        private readonly int[] SecondsLeftArr = new int[1];
        private int InitialSeconds;

        private ReactiveProperty<int> _energy;
        private IConnectableObservable<long> _obs;

        private readonly IGetActiveBoostDomainService _getActiveBoostDomainService;

        private int _initialEnergy;
        private int _maxEnergy;
        private int _energyCooldown;

        public PlayerEnergyRepository(IGetActiveBoostDomainService getActiveBoostDomainService)
        {
            _getActiveBoostDomainService = getActiveBoostDomainService;
        }

        public void Initialize(int initialEnergy, int maxEnergy, int energyCooldown)
        {
            _initialEnergy = initialEnergy;
            _maxEnergy = maxEnergy;
            _energyCooldown = energyCooldown;
            // The limits are set first because rebuilding energy and countdown reads _maxEnergy
            // and _energyCooldown.
            InitializeTimerStats();
            _obs = InitializeObs();
        }

        private void InitializeTimerStats()
        {
            var secondsInAbsence = GetSecondsInAbsence();
            var playerEnergyReloadSeconds = GetPlayerEnergyReloadSeconds();
            var quantityPlayerEnergyInAbsence = GetQuantityPlayerEnergyInAbsence(secondsInAbsence,
                playerEnergyReloadSeconds);
            int playerEnergyLastTime = GetQuantityPlayerEnergyLastTime();
            // Example: saved energy 3, max 5 and 2 units earned away gives 5; with nothing saved
            // the timestamp defaults to now and the reload to one cooldown, so no time away counts
            // and energy starts at _initialEnergy.
            var totalPlayerEnergy = GetTotalPlayerEnergy(playerEnergyLastTime, quantityPlayerEnergyInAbsence);
            SetEnergy(totalPlayerEnergy);

            InitializeSeconds(secondsInAbsence, playerEnergyReloadSeconds);
        }

        private void InitializeSeconds(int secondsInAbsence, int playerEnergyReloadSeconds)
        {
            // At full energy the count rests at one cooldown; otherwise time away is subtracted
            // and floored at 0, so reload 90 after 100 seconds away gives 0 and the next tick
            // restarts a cooldown.
            if (HasMaxEnergy())
                SecondsLeftArr[0] = _energyCooldown;
            else
            {
                var initialseconds = playerEnergyReloadSeconds - secondsInAbsence;
                SecondsLeftArr[0] = Math.Max(0, initialseconds);
            }
        }

        private IConnectableObservable<long> InitializeObs()
        {
            // Each tick takes the next count, reduces it to its place within one cooldown and
            // grants one unit when that is 0; with cooldown 60 and energy below max a grant falls
            // every 60 ticks.
            return Observable.Interval(
                    TimeSpan.FromSeconds(1)
                )
                .Select(currentSeconds => GeneratePostiveLeftTime())
                .Select(currentSeconds => ScaleToSegmentTime(currentSeconds))
                .Do(CheckIfGrantEnergyIsNedded)
                .Publish();
        }

        private void CheckIfGrantEnergyIsNedded(long t)
        {
            // At full energy the count is one whole cooldown, which scales to 0 on every tick;
            // GrantEnergy ignores these because energy is full.
            if (t == 0)
                GrantEnergy(1);
        }

        private long ScaleToSegmentTime(long currentSeconds)
        {
            if (currentSeconds > 0)
            {
                // Spending piles cooldowns onto the count, so the modulo puts a zero at every
                // cooldown boundary: cooldown 60 and count 130 gives 10, and a grant comes when
                // the count reaches 120. _energyCooldown must be non-zero for this division.
                return currentSeconds % _energyCooldown;
            }

            return 0L;
        }


        private long GeneratePostiveLeftTime()
        {
            if (HasMaxEnergy())
            {
                SecondsLeftArr[0] = _energyCooldown;
                return SecondsLeftArr[0];
            }

            // Below max the count keeps falling; once it has run out it restarts at one cooldown.
            if (SecondsLeftArr[0] <= 0)
                SecondsLeftArr[0] = _energyCooldown;
            SecondsLeftArr[0]--;

            return Math.Max(0, SecondsLeftArr[0]);
        }

        public IConnectableObservable<long> GetTimerObservable()
        {
            return _obs;
        }

        public bool HasMaxEnergy()
        {
            // Equality is enough because every path that sets energy keeps it at most _maxEnergy.
            return _energy.Value == _maxEnergy;
        }

        public ReactiveProperty<int> GetPlayerEnergyObservable()
        {
            return _energy;
        }

        private void SetEnergy(int energy)
        {
            if (_energy == null)
            {
                // Created on the first call only; later calls from restoreTimerStats update the
                // same property so existing subscribers keep receiving values.
                _energy = new IntReactiveProperty(energy);
            }
            else
            {
                _energy.Value = energy;
            }
        }

        public void EmptyEnergy(bool ignoreUnlimitedEnergyBoost = false)
        {
            // Spends all current energy as one consumption, so the countdown grows by a single
            // cooldown however many units are lost.
            ConsumeEnergy(_energy.Value, ignoreUnlimitedEnergyBoost);
        }

        public void ConsumeEnergy(int amount = 1, bool ignoreUnlimitedEnergyBoost = false)
        {
            if (ignoreUnlimitedEnergyBoost || !HasUnlimitedEnergy())
            {
                _energy.Value = Math.Max(0, _energy.Value - amount);
                // Each consumption lengthens the countdown by one cooldown regardless of amount;
                // from full energy with cooldown 60 the count goes from 60 to 120.
                SecondsLeftArr[0] += _energyCooldown;
            }
        }

        private bool HasUnlimitedEnergy()
        {
            return _getActiveBoostDomainService.Execute(BoostEffect.UnlimitedEnergy).HasValue();
        }

        private void OnTimerCompleted()
        {
            GrantEnergy(1);
        }

        public bool HasEnergy()
        {
            return HasUnlimitedEnergy() || _energy.Value > 0;
        }

        public void FillEnergy()
        {
            GrantEnergy(_maxEnergy);
        }

        public void GrantEnergy(int energy)
        {
            // Full energy makes this a no-op; otherwise the sum is clamped to 0 through
            // _maxEnergy.
            if (!HasMaxEnergy())
                _energy.Value = MathUtils.Clamp(_energy.Value + energy, 0, _maxEnergy);
        }

        public void SaveTimestamp()
        {
            PlayerPrefs.SetInt(PlayerEnergyReloadSeconds, SecondsLeftArr[0]);
            PlayerPrefs.SetInt(PlayerEnergyTime, GetCurrentTime());
            PlayerPrefs.SetInt(PlayerEnergy, _energy.Value);
        }

        private int GetCurrentTime()
        {
            var origin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return (int)(DateTime.UtcNow - origin).TotalSeconds;
        }

        private int GetTotalPlayerEnergy(int playerEnergyLastTime, int playerEnergyInAbsence)
        {
            return MathUtils.Clamp(playerEnergyLastTime + playerEnergyInAbsence, 0, _maxEnergy);
        }

        private int GetQuantityPlayerEnergyLastTime()
        {
            return PlayerPrefs.GetInt(PlayerEnergy, _initialEnergy);
        }

        private int GetPlayerEnergyReloadSeconds()
        {
            return PlayerPrefs.GetInt(PlayerEnergyReloadSeconds, _energyCooldown);
        }

        /// <summary>
        /// Counts the cooldown boundaries that the countdown crossed while away, as the timer would
        /// have, going on past 0. Reload 90, away 100, cooldown 60: floor(89/60) = 1 minus
        /// floor(-11/60) = -1 gives 2 (at 60 and at 0).
        /// </summary>
        private int GetQuantityPlayerEnergyInAbsence(int secondsInAbsence, int playerEnergyReloadSeconds)
        {
            var maximum = (int)Math.Floor((playerEnergyReloadSeconds - 1) / (double)_energyCooldown);
            return maximum - (int)Math.Floor((playerEnergyReloadSeconds - 1 - secondsInAbsence) / (double)_energyCooldown);
        }

        private int GetSecondsInAbsence()
        {
            var timestamp = GetPlayerEnergyLastTime();
            var current = GetCurrentTime();
            var diff = current - timestamp;
            return diff;
        }

        private int GetPlayerEnergyLastTime()
        {
            return PlayerPrefs.GetInt(PlayerEnergyTime, GetCurrentTime());
        }

        public void restoreTimerStats()
        {
            // Rebuilds energy and countdown from the saved values; the timer stream is kept, not
            // rebuilt.
            InitializeTimerStats();
        }
    }
}
