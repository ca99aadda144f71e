/*
 * Maps a VELOCITY attribute by parsing its value entry with fint.CreateFromString and wrapping the
 * result in Velocity; a missing value entry throws KeyNotFoundException.
 */
using System;
using DeterministicSimulation;
using Garvotor.Catalogue;
using Garvotor.Catalogue.Data;

namespace Garvotor.Catalogue.Data {
	public class VelocityMappingFunction : IAttributeMappingFunction { 

		private const String ValueName = "value";

		public VelocityMappingFunction() {
		}

		public string GetAttributeName() {
			return "VELOCITY";
		}

		public IAttribute Map(AttributeResponse input) {
			fint velocity = fint.CreateFromString(input.values [ValueName]);
			return new Velocity(velocity);
		}
	}
}
