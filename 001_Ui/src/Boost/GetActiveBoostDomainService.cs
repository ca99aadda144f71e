/*
 * Returns the stored boost of an effect only while it runs, checked against the time provider's
 * current time.
 */
using Garvotor.Time;
using Utils;

namespace Boost
{
    public class GetActiveBoostDomainService : IGetActiveBoostDomainService
    {
        private readonly IActiveBoostRepository _activeBoostRepository;
        private readonly ITimeProvider _timeProvider;

        public GetActiveBoostDomainService(IActiveBoostRepository activeBoostRepository, ITimeProvider timeProvider)
        {
            _activeBoostRepository = activeBoostRepository;
            _timeProvider = timeProvider;
        }

        /// <summary>
        /// A stored boost whose time is over counts as not active.
        /// </summary>
        public Maybe<ActiveBoost> Execute(BoostEffect boostEffect)
        {
            var boost = _activeBoostRepository.Get(boostEffect);
            // Expired records stay in the repository and are only filtered out here. For example,
            // a boost started at 10:00 for 5 min reads as None at 10:05 but as Some at 10:04.
            return boost.HasValue() && boost.Value.IsActiveAt(_timeProvider.GetNow()) ? boost : Maybe<ActiveBoost>.None();
        }
    }
}
