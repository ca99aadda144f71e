/*
 * Maps a DAMAGE response to a Damage attribute by parsing "value" with int.Parse, so "12" becomes
 * 12 and "1.5" throws FormatException.
 */
using Garvotor.Catalogue;

namespace Garvotor.Catalogue.Data
{
    public class DamageMappingFunction : IAttributeMappingFunction
    {
        private const string ValueName = "value";
        
        public string GetAttributeName()
        {
            return "DAMAGE";
        }

        public IAttribute Map(AttributeResponse input)
        {
            var damage = int.Parse(input.values[ValueName]);
            return new Damage(damage);
        }
    }
}
