/*
 * Maps a TARGET_PRIORITY attribute. It parses the value entry, ignoring case, as a
 * UnitTargetPriority name and wraps the result in TargetPriority. A response without a value entry
 * throws KeyNotFoundException from the dictionary indexer.
 */
using System;
using DeterministicSimulation;
using Domain.Mapper;
using Assets.Scripts.Domain.Model;
using Garvotor.Catalogue;
using Garvotor.Catalogue.Data;

namespace Garvotor.Catalogue.Data {
	public class TargetPriorityMappingFunction : IAttributeMappingFunction {

		private const String ValueName = "value";

		public TargetPriorityMappingFunction() {
		}

		public string GetAttributeName() {
			return "TARGET_PRIORITY";
		}

		public IAttribute Map(AttributeResponse input) {
			string value = input.values [ValueName];
			UnitTargetPriority unitTargetPriority = EnumParser<UnitTargetPriority>.EnumParseIgnoreCase(value);
			return new TargetPriority(unitTargetPriority);
		}
	}
}
