/*
 * Returns the active boost for a given effect, wrapped in Maybe.
 */
using Utils;

namespace Boost
{
    public interface IGetActiveBoostDomainService
    {
        Maybe<ActiveBoost> Execute(BoostEffect boostEffect);
    }
}
