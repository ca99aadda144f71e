/*
 * Maps an ON_ATTACK response to an OnAttack attribute by applying bool.Parse to "value"; a parsed
 * false later clears the entity's isOnAttackEffect flag.
 */
using Garvotor.Catalogue;

namespace Garvotor.Catalogue.Data
{
    public class OnAttackMappingFunction : IAttributeMappingFunction
    {
        private const string ValueName = "value";

        public string GetAttributeName()
        {
            return "ON_ATTACK";
        }

        public IAttribute Map(AttributeResponse input)
        {
            var value = bool.Parse(input.values[ValueName]);
            return new OnAttack(value);
        }
    }
}
