/*
 * Maps a HEALTH response to a Health attribute; int.Parse reads "value", and ComponentVisitor
 * later uses that one number for both arguments of AddHealth.
 */
using Garvotor.Catalogue;

namespace Garvotor.Catalogue.Data
{
    public class HealthMappingFunction : IAttributeMappingFunction
    {
        private const string ValueName = "value";
        
        public string GetAttributeName()
        {
            return "HEALTH";
        }

        public IAttribute Map(AttributeResponse input)
        {
            var health = int.Parse(input.values[ValueName]);
            return new Health(health);
        }
    }
}
