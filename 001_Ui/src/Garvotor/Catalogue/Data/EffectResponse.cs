/*
 * A serializable raw effect: a code plus the raw attributes that are mapped onto it.
 */
using System;
using System.Collections.Generic;

namespace Garvotor.Catalogue.Data {
	[Serializable]
	public class EffectResponse {
		
		public string code;
		public List<AttributeResponse> attributes;
	}
}
