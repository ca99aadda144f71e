/*
 * Maps a DAMAGE_MULTIPLIER response to a DamageMultiplier attribute, converting the "value" text
 * with fint.CreateFromString rather than a float parse.
 */
using DeterministicSimulation;

namespace Garvotor.Catalogue.Data
{
    public class DamageMultiplierMappingFunction : IAttributeMappingFunction
    {
        private const string ValueName = "value";

        public string GetAttributeName()
        {
            return "DAMAGE_MULTIPLIER";
        }

        public IAttribute Map(AttributeResponse input)
        {
            var value = fint.CreateFromString(input.values[ValueName]);
            return new DamageMultiplier(value);
        }
    }
}
