/*
 * Stores active boosts, lists them, and looks one up by effect, returning Maybe.
 */
using System.Collections.Generic;
using Utils;

namespace Boost
{
    public interface IActiveBoostRepository
    {
        void Store(ActiveBoost boost);
        IEnumerable<ActiveBoost> GetAll();
        Maybe<ActiveBoost> Get(BoostEffect boostEffect);
    }
}
