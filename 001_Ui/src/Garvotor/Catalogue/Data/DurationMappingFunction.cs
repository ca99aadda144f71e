/*
 * Maps a DURATION response to a Duration attribute; the "value" text is converted by
 * fint.CreateFromString, like the other time-valued mappers here.
 */
using DeterministicSimulation;
using Garvotor.Catalogue;

namespace Garvotor.Catalogue.Data
{
    public class DurationMappingFunction : IAttributeMappingFunction
    {
        private const string ValueName = "value";
        
        public string GetAttributeName()
        {
            return "DURATION";
        }

        public IAttribute Map(AttributeResponse input)
        {
            var value = fint.CreateFromString(input.values[ValueName]);
            return new Duration(value);
        }
    }
}
