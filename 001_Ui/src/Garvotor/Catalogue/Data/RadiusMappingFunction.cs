/*
 * Maps a RADIUS response to a Radius attribute, converting "value" with fint.CreateFromString;
 * through ComponentVisitor, the result becomes the entity's radius component.
 */
using DeterministicSimulation;
using Garvotor.Catalogue;

namespace Garvotor.Catalogue.Data
{
    public class RadiusMappingFunction : IAttributeMappingFunction
    {
        private const string ValueName = "value";
        
        public string GetAttributeName()
        {
            return "RADIUS";
        }

        public IAttribute Map(AttributeResponse input)
        {
            var value = fint.CreateFromString(input.values[ValueName]);
            return new Radius(value);
        }
    }
}
