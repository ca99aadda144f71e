/*
 * Maps a VELOCITY_MULTIPLIER attribute by parsing its value entry with fint.CreateFromString and
 * wrapping the result in VelocityMultiplier; a missing value entry throws KeyNotFoundException.
 */
using System;
using DeterministicSimulation;
using Garvotor.Catalogue;
using Garvotor.Catalogue.Data;

namespace Garvotor.Catalogue.Data {
	public class VelocityMultiplierMappingFunction : IAttributeMappingFunction {

		private const String ValueName = "value";

		public VelocityMultiplierMappingFunction() {
		}

		public string GetAttributeName() {
			return "VELOCITY_MULTIPLIER";
		}

		public IAttribute Map(AttributeResponse input) {
			fint velocityMultiplier = fint.CreateFromString(input.values [ValueName]);
			return new VelocityMultiplier(velocityMultiplier);
		}
	}
}
