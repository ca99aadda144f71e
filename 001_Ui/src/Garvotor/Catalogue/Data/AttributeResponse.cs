/*
 * A serializable raw attribute: a name that picks its mapping function, and string values keyed by
 * entry name.
 */
using System;
using System.Collections.Generic;

namespace Garvotor.Catalogue.Data {
	[Serializable]
	public class AttributeResponse  {
		
		public String name;
		public Dictionary<string, String> values;
	}
}
