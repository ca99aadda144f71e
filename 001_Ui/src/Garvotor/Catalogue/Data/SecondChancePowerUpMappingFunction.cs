/*
 * Maps a SECOND_CHANCE_POWER_UP response to a SecondChangePowerUp attribute, reading "value" with
 * bool.Parse, which ignores case and surrounding whitespace but rejects "1" or "yes".
 */
using Garvotor.Catalogue;

namespace Garvotor.Catalogue.Data
{
    public class SecondChancePowerUpMappingFunction : IAttributeMappingFunction
    {
        private const string ValueName = "value";

        public string GetAttributeName()
        {
            return "SECOND_CHANCE_POWER_UP";
        }

        public IAttribute Map(AttributeResponse input)
        {
            var value = bool.Parse(input.values[ValueName]);
            return new SecondChangePowerUp(value);
        }
    }
}
