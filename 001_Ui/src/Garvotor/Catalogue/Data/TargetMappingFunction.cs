/*
 * Maps a TARGET_TYPE response to a Target attribute, turning the "value" text into a
 * UnitTargetType with EnumParser; ComponentVisitor later adds it as the entity's target type.
 */
using Domain.Mapper;
using Assets.Scripts.Domain.Model;
using Garvotor.Catalogue;

namespace Garvotor.Catalogue.Data
{
    public class TargetMappingFunction : IAttributeMappingFunction
    {
        private const string ValueName = "value";

        public string GetAttributeName()
        {
            return "TARGET_TYPE";
        }

        public IAttribute Map(AttributeResponse input)
        {
            var value = input.values[ValueName];
            var target = EnumParser<UnitTargetType>.EnumParseIgnoreCase(value);
            return new Target(target);
        }
    }
}
