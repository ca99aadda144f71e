using System;
using Assets.Scripts.Data.Exception;
using UniRx;

namespace Utils.Subscriber
{
    /// <summary>
    /// Observer for a server request: values go to onNext; a failure is first shown through the
    /// resolution (client errors by status, anything else as generic) and then passed to onError.
    /// </summary>
    public class ResolvedSubscriber<T> : IObserver<T>
    {
        private readonly IRxHttpResolution _resolution;
        private readonly Action<T> _onNext;
        private readonly Action<Exception> _onError;

        public ResolvedSubscriber(IRxHttpResolution resolution, Action<T> onNext, Action<Exception> onError)
        {
            _resolution = resolution;
            _onNext = onNext;
            _onError = onError;
        }

        public void OnNext(T value)
        {
            _onNext(value);
        }

        public void OnError(Exception error)
        {
            var clientException = error as ClientApplicationException;
            if (clientException != null)
                _resolution.OnHttpException(clientException);
            else
                _resolution.OnGenericException(error);
            _onError(error);
        }

        public void OnCompleted()
        {
        }
    }
}
