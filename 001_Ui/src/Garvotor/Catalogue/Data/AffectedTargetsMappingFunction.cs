/*
 * Maps an AFFECTED_TARGETS response to an AffectedTargets attribute by parsing its "value" entry
 * with int.Parse, which throws FormatException on non-numeric text.
 */
using Garvotor.Catalogue;

namespace Garvotor.Catalogue.Data
{
    public class AffectedTargetsMappingFunction : IAttributeMappingFunction
    {
        private const string ValueName = "value";
        
        public string GetAttributeName()
        {
            return "AFFECTED_TARGETS";
        }

        public IAttribute Map(AttributeResponse input)
        {
            var value = int.Parse(input.values[ValueName]);
            return new AffectedTargets(value);
        }
    }
}
