/*
 * Maps a WEAKNESS attribute by passing its value entry, unparsed, to Weakness; a missing value
 * entry throws KeyNotFoundException.
 */
using System;
using Garvotor.Catalogue;
using Garvotor.Catalogue.Data;

namespace Garvotor.Catalogue.Data {
	public class WeaknessMappingFunction : IAttributeMappingFunction {

		private const String Value = "value";

		public WeaknessMappingFunction() {
		}

		public string GetAttributeName () {
			return "WEAKNESS";
		}

		public IAttribute Map (AttributeResponse input) {
			string weakness = input.values [Value];
			return new Weakness (weakness);
		}
	}
}
