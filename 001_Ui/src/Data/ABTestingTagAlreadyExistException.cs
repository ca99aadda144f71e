/*
 * An exception type with only a parameterless constructor, so it carries no message and no tag.
 */
using System;

namespace Data {
	public class ABTestingTagAlreadyExistException : Exception {

		public ABTestingTagAlreadyExistException() {
			
		}
	}
}
