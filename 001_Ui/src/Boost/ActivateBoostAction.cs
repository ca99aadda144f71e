/*
 * Looks up a boost definition by code, asks the domain service whether a boost with the same
 * effect is still running, and stores the resulting ActiveBoost. The repository keeps one record
 * per effect, so the new record replaces the old one.
 */
using Garvotor.Logger;
using Garvotor.Time;

namespace Boost
{
    /// <summary>
    /// Starts the boost of a definition now. If the same effect is already running, its time is
    /// extended by the boost's duration instead.
    /// </summary>
    public class ActivateBoostAction : IActivateBoostAction
    {
        private readonly IActiveBoostRepository _activeBoostRepository;
        private readonly IBoostDefinitionRepository _boostDefinitionRepository;
        private readonly ITimeProvider _timeProvider;
        private readonly GetActiveBoostDomainService _getActiveBoostDomainService;

        public ActivateBoostAction(IActiveBoostRepository activeBoostRepository,
            IBoostDefinitionRepository boostDefinitionRepository, ITimeProvider timeProvider,
            GetActiveBoostDomainService getActiveBoostDomainService)
        {
            _activeBoostRepository = activeBoostRepository;
            _boostDefinitionRepository = boostDefinitionRepository;
            _timeProvider = timeProvider;
            _getActiveBoostDomainService = getActiveBoostDomainService;
        }

        public void Execute(string boostCode)
        {
            var definition = _boostDefinitionRepository.Get(boostCode);
            // An unknown code only logs a warning. Nothing is stored and no exception reaches the
            // caller.
            if (!definition.HasValue())
            {
                DLog.WarningFormat("Boost with code {0} not found", boostCode);
                return;
            }

            var effect = definition.Value.GetBoostEffect();
            var duration = definition.Value.GetDuration();
            var active = _getActiveBoostDomainService.Execute(effect);
            // Extending keeps the first ActivationTime and adds the durations. For example, a 600
            // s boost started at 10:00 and activated again with 300 s becomes 10:00 plus 900 s,
            // ending at 10:15. An expired stored record is reported as not active, so it is
            // overwritten by a fresh one starting now.
            _activeBoostRepository.Store(active.HasValue()
                ? new ActiveBoost(effect, active.Value.ActivationTime, active.Value.Duration + duration)
                : new ActiveBoost(effect, _timeProvider.GetNow(), duration));
        }
    }
}
