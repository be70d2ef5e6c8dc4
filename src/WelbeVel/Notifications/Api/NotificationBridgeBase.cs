using System;
using UnityEngine;

namespace WelbeVel.Notifications.Api
{
    /// <summary>
    /// Joins a notification plug-in to the game: it tells when the game was launched from a
    /// notification, and posts the notifications that the subclass makes.
    /// </summary>
    public abstract class NotificationBridgeBase : MonoBehaviour
    {
        public Action OnLaunchedWithLocalNotification;
        public Action OnLaunchedWithRemoteNotification;

        protected INotificationHandler _notificationHandler;

        /// <summary>
        /// Start runs after every Awake, so WelbeVelManager has made the handler by then.
        /// </summary>
        protected virtual void Start()
        {
            _notificationHandler = WelbeVelManager.NotificationHandler;
        }

        public void PostNotification(NotificationSetup setup)
        {
            _notificationHandler.PostLocalNotification(CreateNotification(setup));
        }

        protected abstract Notification CreateNotification(NotificationSetup setup);
    }
}
