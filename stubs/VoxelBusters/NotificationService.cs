// Stand-in for the native-plugins notification service (VoxelBusters.NativePlugins): its launch
// events, and a way for the device's part (the player, the example) to launch the app from a
// notification.
using System;

namespace VoxelBusters.NativePlugins
{
	/// <summary>
	/// A notification as the device hands it over; the game reads nothing of it.
	/// </summary>
	public class CrossPlatformNotification
	{
	}

	public static class NotificationService
	{
		public static event Action<CrossPlatformNotification> DidLaunchWithLocalNotificationEvent;

		public static event Action<CrossPlatformNotification> DidLaunchWithRemoteNotificationEvent;

		/// <summary>
		/// The device launches the app from the notification: the matching event is raised.
		/// </summary>
		public static void Launch(CrossPlatformNotification notification, bool remote)
		{
			Action<CrossPlatformNotification> launched = remote ? DidLaunchWithRemoteNotificationEvent : DidLaunchWithLocalNotificationEvent;
			if (launched != null)
			{
				launched(notification);
			}
		}
	}
}
