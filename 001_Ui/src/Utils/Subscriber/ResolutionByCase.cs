/*
 * Routes a client HTTP error to a handler per status code; subclasses must implement
 * OnGenericException and may override the 400, 401 or 403 handlers, each of which otherwise falls
 * back to the generic one.
 */
using Assets.Scripts.Data.Exception;

namespace Utils.Subscriber
{
    /// <summary>
    /// Resolves a client error by its status code (400, 401, 403); any other status is handled as a
    /// generic failure.
    /// </summary>
    public abstract class ResolutionByCase : IRxHttpResolution
    {
        public void OnHttpException(ClientApplicationException exception)
        {
            switch (exception.StatusCode)
            {
                case 400: OnBadRequest(exception); break;
                case 401: OnUnauthorized(exception); break;
                case 403: OnForbidden(exception); break;
                // Any other status, such as 404 or 500, goes straight to the generic handler.
                default: OnGenericException(exception); break;
            }
        }

        public abstract void OnGenericException(System.Exception exception);
        protected virtual void OnBadRequest(ClientApplicationException exception) { OnGenericException(exception); }
        protected virtual void OnUnauthorized(ClientApplicationException exception) { OnGenericException(exception); }
        protected virtual void OnForbidden(ClientApplicationException exception) { OnGenericException(exception); }
    }
}
