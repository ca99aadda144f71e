/*
 * An attribute group for one effect that adds only a code, fixed at construction.
 */
using System;

namespace Garvotor.Catalogue {
	public class Effect : AttributeGroup {

		private readonly String _code;

		public Effect (String code) {
			_code = code;
		}

		public String GetCode () {
			return _code;
		}
	}
}
