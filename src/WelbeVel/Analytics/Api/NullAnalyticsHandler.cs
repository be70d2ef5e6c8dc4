namespace WelbeVel.Analytics.Api
{
	/// <summary>
	/// Sends nothing anywhere.
	/// </summary>
	public class NullAnalyticsHandler : IAnalyticsHandler
	{
		public void LogScreen(string name)
		{
		}
	}
}
