/*
 * Maps a CHARGES response to a Charges attribute; the "value" entry must be integer text, since
 * int.Parse throws FormatException or OverflowException otherwise.
 */
using Garvotor.Catalogue;

namespace Garvotor.Catalogue.Data
{
    public class ChargesMappingFunction : IAttributeMappingFunction
    {
        private const string ValueName = "value";
        
        public string GetAttributeName()
        {
            return "CHARGES";
        }

        public IAttribute Map(AttributeResponse input)
        {
            var value = int.Parse(input.values[ValueName]);
            return new Charges(value);
        }
    }
}
