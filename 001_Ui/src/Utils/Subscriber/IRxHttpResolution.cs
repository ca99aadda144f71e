/*
 * Callbacks for failures from reactive HTTP calls, split into client application exceptions and
 * any other exception.
 */
using Assets.Scripts.Data.Exception;

namespace Utils.Subscriber
{
    public interface IRxHttpResolution
    {
        void OnHttpException(ClientApplicationException exception);
        void OnGenericException(System.Exception exception);
    }
}
