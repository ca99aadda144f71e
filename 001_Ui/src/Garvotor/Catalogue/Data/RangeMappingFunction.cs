/*
 * Maps a RANGE response to a Range attribute, converting "value" with fint.CreateFromString;
 * through ComponentVisitor, the result becomes the entity's range component.
 */
using DeterministicSimulation;
using Garvotor.Catalogue;

namespace Garvotor.Catalogue.Data
{
    public class RangeMappingFunction : IAttributeMappingFunction
    {
        private const string ValueName = "value";
        
        public string GetAttributeName()
        {
            return "RANGE";
        }

        public IAttribute Map(AttributeResponse input)
        {
            var value = fint.CreateFromString(input.values[ValueName]);
            return new Range(value);
        }
    }
}
