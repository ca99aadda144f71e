/*
 * Stores boost definitions; the lookup by code returns a Maybe.
 */
using Utils;

namespace Boost
{
    public interface IBoostDefinitionRepository
    {
        Maybe<BoostDefinition> Get(string code);
        void Store(BoostDefinition boostDefinition);
    }
}
