using System;
using Domain.Mapper;
using Garvotor.Catalogue;
using Garvotor.Catalogue.Data;

namespace Garvotor.Catalogue.Data {
	public class VisualEffectIdMappingFunction : IAttributeMappingFunction {

		private const String ValueName = "value";

		public VisualEffectIdMappingFunction() {
		}

		public string GetAttributeName() {
			return "VISUAL_EFFECT";
		}

		public IAttribute Map(AttributeResponse input) {
			string value = input.values [ValueName];
			// The name must match a global::Model.AttackType member; global:: keeps it apart from
			// any Model namespace under Garvotor.
			global::Model.AttackType attackType = EnumParser<global::Model.AttackType>.EnumParseIgnoreCase(value);
			return new VisualEffectId(attackType);
		}
	}
}
