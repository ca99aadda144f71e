/*
 * Maps a SPAWN_OFFSET response to a SpawnOffset attribute, converting "value" with
 * fint.CreateFromString; SPAWN responses carry their own offset entry instead.
 */
using DeterministicSimulation;
using Garvotor.Catalogue;

namespace Garvotor.Catalogue.Data
{
    public class SpawnOffsetMappingFunction : IAttributeMappingFunction
    {
        private const string ValueName = "value";

        public string GetAttributeName()
        {
            return "SPAWN_OFFSET";
        }

        public IAttribute Map(AttributeResponse input)
        {
            var value = fint.CreateFromString(input.values[ValueName]);
            return new SpawnOffset(value);
        }
    }
}
