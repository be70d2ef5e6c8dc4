/*
 * Remote notification service that does nothing: registration and enabling calls are ignored, it
 * always reports disabled, and no event is ever raised.
 */
using System;

namespace WelbeVel.Notifications.Api
{
    public class NullRemoteNotificationService : IRemoteNotification
    {
        public event Action<string, string> OnFinishedRegister;
        public event Action<Notification> OnNotificationClickedEvent;
        public event Action<Notification> OnNotificationReceivedEvent;

        /// <summary>
        /// Always false, since SetEnabledState stores nothing.
        /// </summary>
        public bool GetEnabledState()
        {
            return false;
        }

        public void RegisterForRemoteNotifications()
        {
        }

        public void SetEnabledState(bool isEnabled)
        {
        }

        public void UnRegisterForRemoteNotifiations()
        {
        }
    }
}
