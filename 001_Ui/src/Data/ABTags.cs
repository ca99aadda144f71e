/*
 * String constants for the A/B testing segments LANDSCAPE, PORTRAIT, LEVELS and PATHS.
 */
namespace Data {
	public class ABTags  {
		public const string LandscapeSegment = "LANDSCAPE";
		public const string PortraitSegment = "PORTRAIT";
		public const string LevelsSegment = "LEVELS";
		public const string PathsSegment = "PATHS";
	}
}
