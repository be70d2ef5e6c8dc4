/*
 * While enabled, listens to NotificationService launch events and relays them as the parameterless
 * OnLaunchedWithLocalNotification and OnLaunchedWithRemoteNotification callbacks, dropping the
 * CrossPlatformNotification payload. It also turns a NotificationSetup into a Notification through
 * the handler's builder.
 */
using UnityEngine;
using WelbeVel.Notifications.Api;
using VoxelBusters.NativePlugins;

namespace WelbeVel.Notifications.Impl
{
    public class BasicNotifications : NotificationBridgeBase
    {
        /// <summary>
        /// Paired with OnDisable, so the static NotificationService events hold these handlers only
        /// while this component is enabled.
        /// </summary>
        private void OnEnable()
        {
            NotificationService.DidLaunchWithLocalNotificationEvent += OnDidLaunchWithLocalNotificationEvent;
            NotificationService.DidLaunchWithRemoteNotificationEvent += OnDidLaunchWithRemoteNotificationEvent;
        }

        void OnDisable()
        {
            NotificationService.DidLaunchWithLocalNotificationEvent -= OnDidLaunchWithLocalNotificationEvent;
            NotificationService.DidLaunchWithRemoteNotificationEvent -= OnDidLaunchWithRemoteNotificationEvent;
        }

        void OnDidLaunchWithRemoteNotificationEvent(CrossPlatformNotification notification)
        {
            // Checked first because invoking a callback nobody has set would throw.
            if (OnLaunchedWithRemoteNotification != null)
                OnLaunchedWithRemoteNotification.Invoke();
        }

        void OnDidLaunchWithLocalNotificationEvent(CrossPlatformNotification notification)
        {
            if (OnLaunchedWithLocalNotification != null)
                OnLaunchedWithLocalNotification.Invoke();
        }

        /// <summary>
        /// A null setup yields null; otherwise title, text and Android ticker text are copied into
        /// a fresh builder, which requires _notificationHandler to be set.
        /// </summary>
        protected override Notification CreateNotification(NotificationSetup setup)
        {
            if (setup == null)
                return null;

            return _notificationHandler.CreateNotification()
                .SetTitle(setup.Title)
                .SetText(setup.Text)
                .SetAndroidTickerText(setup.AndroidTickerText)
                .Build();
        }
    }
}
