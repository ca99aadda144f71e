/*
 * Maps a TRANSPORT attribute. It parses the value entry, ignoring case, as a UnitTransportType
 * name and wraps the result in Transport. A missing value entry throws KeyNotFoundException from
 * the indexer.
 */
using System;
using Domain.Mapper;
using Assets.Scripts.Domain.Model;
using Garvotor.Catalogue;
using Garvotor.Catalogue.Data;

namespace Garvotor.Catalogue.Data {
	public class TransportMappingFunction : IAttributeMappingFunction {

		private const String ValueName = "value";

		public TransportMappingFunction() {
		}

		public string GetAttributeName() {
			return "TRANSPORT";
		}

		public IAttribute Map(AttributeResponse input) {
			string value = input.values [ValueName];
			UnitTransportType unitTransportType = EnumParser<UnitTransportType>.EnumParseIgnoreCase(value);
			return new Transport(unitTransportType);
		}
	}
}
