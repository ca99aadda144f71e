/*
 * Turns a UnityWebRequest into an observable that yields the JSON body parsed as T. A coroutine
 * sends the request and reports either a 2xx or 3xx download handler or an error; an optional
 * timeout with its own retry count wraps that, and network errors are retried after a delay before
 * the body is parsed. The two-argument constructor leaves out the timeout.
 */
using System;
using System.Collections;
using Assets.Scripts.Data.Exception;
using Garvotor.Json;
using Garvotor.Logger;
using UniRx;
using UnityEngine.Networking;

namespace Data.RequestDispatcher
{
    public class RequestDispatcher : IRequestDispatcher
    {
        private const string ErrorMessageConnectionRefused = "Connection refused";
        private const string ErrorMessageUnknown = "Unknown request error";
        private const long BadRequest = 400L;
        private const long InternalServerError = 500L;
        private const long Ok = 200L;

        private readonly int _timeoutRetryAttempts;
        private readonly int _networkErrorRetryAttempts;
        private readonly TimeSpan _requestTimeout;
        private readonly TimeSpan _networkErrorRetryDelay;

        public RequestDispatcher(
            int requestTimeoutSeconds,
            int timeoutRetryAttempts,
            int networkErrorRetryAttempts,
            double networkErrorRetryDelaySeconds)
        {
            _requestTimeout = TimeSpan.FromSeconds(requestTimeoutSeconds);
            _timeoutRetryAttempts = timeoutRetryAttempts;
            _networkErrorRetryAttempts = networkErrorRetryAttempts;
            _networkErrorRetryDelay = TimeSpan.FromSeconds(networkErrorRetryDelaySeconds);
        }

        public RequestDispatcher(
            int networkErrorRetryAttempts,
            double networkErrorRetryDelaySeconds)
        {
            // MinValue marks that no timeout applies; AppendTimeout checks for it, so the timeout
            // retry count is not needed here.
            _requestTimeout = TimeSpan.MinValue;
            _networkErrorRetryAttempts = networkErrorRetryAttempts;
            _networkErrorRetryDelay = TimeSpan.FromSeconds(networkErrorRetryDelaySeconds);
        }

        public IObservable<T> Request<T>(Func<UnityWebRequest> requestBuilderFunction)
        {
            // The builder runs inside the coroutine factory, so each subscription, retries
            // included, sends a new request; a UnityWebRequest can be sent only once.
            var observable = Observable.FromCoroutine<DownloadHandler>(observer =>
                ExecuteRequest(requestBuilderFunction(), observer));

            // Only RequestException, raised for network errors, is retried here; HTTP errors and
            // exhausted timeouts reach the subscriber. Take(1) ends the sequence after the single
            // parsed response.
            return AppendTimeout(observable)
                .OnErrorRetry(
                    (RequestException exception) => DLog.Error(exception),
                    _networkErrorRetryAttempts,
                    _networkErrorRetryDelay)
                .Select((dh => JsonUtils.ToObject<T>(dh.text)))
                .Take(1);
        }

        private IObservable<T> AppendTimeout<T>(IObservable<T> source)
        {
            if (_requestTimeout == TimeSpan.MinValue) return source;

            // Each TimeoutException restarts the request with no delay, up to
            // _timeoutRetryAttempts times.
            return source.Timeout(_requestTimeout)
                .OnErrorRetry(
                    (TimeoutException exception) => DLog.Error(exception),
                    _timeoutRetryAttempts);
        }

        private IEnumerator ExecuteRequest(UnityWebRequest unityWebRequest,
            IObserver<DownloadHandler> observer)
        {
            yield return unityWebRequest.Send();

            // Transport failures become RequestException, the one type the outer retry handles.
            if (unityWebRequest.isNetworkError)
            {
                observer.OnError(new RequestException(unityWebRequest.error));
                yield break;
            }

            var responseCode = unityWebRequest.responseCode;
            // 200 to 399 count as success, so 304 succeeds; 404 gives ClientApplicationException,
            // 503 an exception with the connection-refused message, and anything below 200 the
            // unknown-error one.
            if (IsSuccess(responseCode))
            {
                observer.OnNext(unityWebRequest.downloadHandler);
                yield break;
            }

            observer.OnError(GetError(responseCode));
        }

        private System.Exception GetError(long responseCode)
        {
            if (IsClientError(responseCode))
                return new ClientApplicationException(responseCode);

            if (IsServerError(responseCode))
                return new System.Exception(ErrorMessageConnectionRefused);

            return new System.Exception(ErrorMessageUnknown);
        }

        private bool IsServerError(long responseCode)
        {
            return responseCode >= InternalServerError;
        }

        private bool IsClientError(long responseCode)
        {
            return responseCode >= BadRequest && responseCode < InternalServerError;
        }

        private bool IsSuccess(long responseCode)
        {
            return responseCode >= Ok && responseCode < BadRequest;
        }
    }
}
