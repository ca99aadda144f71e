/*
 * An attribute group for one weapon that adds only a public code, fixed at construction.
 */
using System;

namespace Garvotor.Catalogue {
	public class Weapon : AttributeGroup {

		public readonly String Code;

		public Weapon (String code) {
			Code = code;
		}
	}
}
