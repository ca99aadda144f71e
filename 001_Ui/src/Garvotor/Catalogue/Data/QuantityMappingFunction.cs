/*
 * Maps a QUANTITY response to a Quantity attribute, parsing "value" with int.Parse; this
 * standalone quantity is separate from the one carried in SPAWN responses.
 */
using Garvotor.Catalogue;

namespace Garvotor.Catalogue.Data
{
    public class QuantityMappingFunction : IAttributeMappingFunction
    {
        private const string ValueName = "value";
        public string GetAttributeName()
        {
            return "QUANTITY";
        }

        public IAttribute Map(AttributeResponse input)
        {
            var quantity = int.Parse(input.values[ValueName]);
            return new Quantity(quantity);
        }
    }
}
