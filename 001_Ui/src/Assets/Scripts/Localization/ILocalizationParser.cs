using System.Collections.Generic;

namespace Assets.Scripts.Localization {
	/// <summary>
	/// With merge, this contract leaves open which value wins when both sides share a key.
	/// </summary>
	public interface ILocalizationParser {

	    /// <summary>
	    /// This method parse a string based on some format, resulting a Dictionary of string, string as key and value respectively.
	    /// </summary>
		Dictionary<string, string> Parse(string data);

	    /// <summary>
	    /// This method parse a string based on some format, resulting the merge of two Dictionary of string, string as key and value respectively.
	    /// </summary>
	    Dictionary<string, string> Parse(string data, Dictionary<string, string> merge);
	}
}
