/*
 * Maps a PERIOD response to a Period attribute, converting "value" with fint.CreateFromString;
 * ComponentVisitor later adds it unchanged as the entity's period.
 */
using DeterministicSimulation;
using Garvotor.Catalogue;

namespace Garvotor.Catalogue.Data
{
    public class PeriodMappingFunction : IAttributeMappingFunction
    {
        private const string ValueName = "value";
        
        public string GetAttributeName()
        {
            return "PERIOD";
        }

        public IAttribute Map(AttributeResponse input)
        {
            var value = fint.CreateFromString(input.values[ValueName]);
            return new Period(value);
        }
    }
}
