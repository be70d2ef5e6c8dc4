using System;

namespace WelbeVel.Notifications.Api
{
    public interface IRemoteNotification
    {
        /// <summary>
        /// Passes the device token and the error, if any.
        /// </summary>
        event Action<string, string> OnFinishedRegister;
        event Action<Notification> OnNotificationClickedEvent;
        event Action<Notification> OnNotificationReceivedEvent;

        bool GetEnabledState();

        void RegisterForRemoteNotifications();

        void SetEnabledState(bool isEnabled);

        void UnRegisterForRemoteNotifiations();
    }
}
