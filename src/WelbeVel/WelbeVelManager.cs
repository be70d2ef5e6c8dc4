using UnityEngine;
using WelbeVel.Ads.Api;
using WelbeVel.Notifications.Api;

namespace WelbeVel
{
	/// <summary>
	/// The framework's start. Its Awake, which runs before any Start, sets up the advertisement
	/// with the null ad handler and the notification handler over the null services.
	/// </summary>
	public class WelbeVelManager : MonoBehaviour
	{
		public static IAdvertisement Advertisement { get; private set; }

		public static INotificationHandler NotificationHandler { get; private set; }

		private void Awake()
		{
			Advertisement = new Advertisement(new NullAdHandler());
			NotificationHandler = new NotificationHandler(new NullLocalNotificationService(), new NullRemoteNotificationService());
		}
	}
}
