/*
 * Maps a PLACEMENT response to a Placement attribute. It converts the "value" text into a
 * PlacementType through EnumParser before wrapping it, and the raw string is not kept.
 */
using Domain.Mapper;
using Domain.Model;
using Garvotor.Catalogue;

namespace Garvotor.Catalogue.Data
{
    public class PlacementMappingFunction : IAttributeMappingFunction
    {

        private const string ValueName = "value";

        public string GetAttributeName()
        {
            return "PLACEMENT";
        }

        public IAttribute Map(AttributeResponse input)
        {
            var value = input.values[ValueName];
            var placement = EnumParser<PlacementType>.EnumParseIgnoreCase(value);
            return new Placement(placement);
        }
    }
}
