namespace WelbeVel.Ads.Api
{
	/// <summary>
	/// Holds the ad handler that the game uses.
	/// </summary>
	public class Advertisement : IAdvertisement
	{
		public Advertisement (IAdHandler adHandler)
		{
			AdHandler = adHandler;
		}

		public IAdHandler AdHandler { get; private set; }
	}
}
