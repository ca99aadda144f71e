/*
 * Persists active boosts through IPlayerPrefs under one key per BoostEffect name, so storing an
 * effect overwrites that effect's previous record. GetAll reads every enum value's key.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Domain.Repository;
using Utils;

namespace Boost
{
    /// <summary>
    /// One boost per effect in player prefs, as "activation ticks;duration ticks".
    /// </summary>
    public class PlayerPrefsActiveBoostsRepository : IActiveBoostRepository
    {
        private const string KeyPrefix = "ActiveBoost_";

        private readonly IPlayerPrefs _playerPrefs;

        public PlayerPrefsActiveBoostsRepository(IPlayerPrefs playerPrefs)
        {
            _playerPrefs = playerPrefs;
        }

        public void Store(ActiveBoost boost)
        {
            // Ticks are written with the invariant culture so Get parses back the exact values.
            // The DateTime kind is not stored, and Get always reads it back as UTC.
            _playerPrefs.SetString(KeyPrefix + boost.Effect, string.Format(CultureInfo.InvariantCulture, "{0};{1}",
                boost.ActivationTime.Ticks, boost.Duration.Ticks));
        }

        public IEnumerable<ActiveBoost> GetAll()
        {
            // ToList reads prefs once, at call time. Expired boosts are included, since this
            // method does no time check.
            return Enum.GetValues(typeof(BoostEffect)).Cast<BoostEffect>()
                .Select(Get).Where(boost => boost.HasValue()).Select(boost => boost.Value).ToList();
        }

        public Maybe<ActiveBoost> Get(BoostEffect boostEffect)
        {
            // A missing key gives the empty default, which splits into one part and returns None.
            // Any malformed value returns None the same way.
            var parts = _playerPrefs.GetString(KeyPrefix + boostEffect, "").Split(';');
            long activation, duration;
            if (parts.Length != 2
                || !long.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out activation)
                || !long.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out duration))
            {
                return Maybe<ActiveBoost>.None();
            }
            return Maybe<ActiveBoost>.Some(new ActiveBoost(boostEffect, new DateTime(activation, DateTimeKind.Utc), new TimeSpan(duration)));
        }
    }
}
