/*
 * Maps an ANIMATION_TRIGGER response to an AnimationTrigger attribute; the "value" entry is passed
 * through unchanged as a string, with no parsing.
 */
namespace Garvotor.Catalogue.Data
{
    public class AnimationTriggerMappingFunction : IAttributeMappingFunction
    {
        private const string ValueName = "value";

        public string GetAttributeName()
        {
            return "ANIMATION_TRIGGER";
        }

        public IAttribute Map(AttributeResponse input)
        {
            var value = input.values[ValueName];
            return new AnimationTrigger(value);
        }
    }
}
