/*
 * Takes the name of a screen for analytics to record.
 */
namespace WelbeVel.Analytics.Api
{
	public interface IAnalyticsHandler
	{
		void LogScreen(string name);
	}
}
