/*
 * Starts an ad network with whatever arguments the implementation takes.
 */
namespace WelbeVel.Ads.Api
{
	public interface IAdNetworkInit
	{
		void Init (params object[] parameters);
	}
}
