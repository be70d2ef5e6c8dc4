/*
 * Exposes the ad handler that callers such as loading screens show ads through.
 */
namespace WelbeVel.Ads.Api
{
	public interface IAdvertisement
	{
		IAdHandler AdHandler { get; }
	}
}
