/*
 * Fixed activity name, type and return-to-home key and value strings.
 */
namespace SolsaVia.Droid.Constants
{
	public class UserFeedbackConstants
	{
		public const string ActivityName = "Activity";
		
		public const string ActivityType = "activity";
		
		public const string ReturnToHome = "returnToHome";
		
		public const string ReturnToHomeValue = "true";

	}
}
