/*
 * Groups the start, read and end social event use cases behind one object that forwards each call.
 */
using System;
using Utils;

namespace SocialEvent.UseCases
{
    public class SocialEventUseCases
    {
        private readonly StartSocialEventUseCase _startEvent;
        private readonly GetCurrentSocialEventUseCase _getCurrentEvent;
        private readonly EndSocialEventUseCase _endEvent;

        public SocialEventUseCases(
            StartSocialEventUseCase startEvent,
            GetCurrentSocialEventUseCase getCurrentEvent,
            EndSocialEventUseCase endEvent)
        {
            _startEvent = startEvent;
            _getCurrentEvent = getCurrentEvent;
            _endEvent = endEvent;
        }

        public void Start()
        {
            _startEvent.Execute();
        }
        
        public Maybe<CurrentSocialEvent> GetCurrent()
        {
            return _getCurrentEvent.Execute();
        }

        public UniRx.IObservable<EndSocialEventResult> End()
        {
            return _endEvent.Execute();
        }

        public TimeSpan GetRemainingTime()
        {
            // Reading the remaining time runs the full GetCurrent use case, which also stores
            // advanced team progresses and a new check time.
            var socialEvent = GetCurrent();

            // Zero when no event is stored.
            return socialEvent.HasValue() ? socialEvent.Value.RemainingTime : TimeSpan.Zero;
        }
    }
}
