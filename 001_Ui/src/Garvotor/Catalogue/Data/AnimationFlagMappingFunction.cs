/*
 * Maps an ANIMATION_FLAG response to an AnimationFlag attribute, passing the "value" entry through
 * as the raw string with no parsing or checking.
 */
namespace Garvotor.Catalogue.Data
{
    public class AnimationFlagMappingFunction : IAttributeMappingFunction
    {
        private const string ValueName = "value";

        public string GetAttributeName()
        {
            return "ANIMATION_FLAG";
        }

        public IAttribute Map(AttributeResponse input)
        {
            var value = input.values[ValueName];
            return new AnimationFlag(value);
        }
    }
}
