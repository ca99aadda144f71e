/*
 * A raw weapon: a code plus the raw attributes that are mapped onto it.
 */
using System.Collections.Generic;

namespace Garvotor.Catalogue.Data {
	public class WeaponResponse {
		
		public string code;
		public List<AttributeResponse> attributes;
	}
}
