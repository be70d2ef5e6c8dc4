/*
 * Local notification service that does nothing: every method is empty, it always reports disabled,
 * and its events are never raised, letting NotificationHandler run without a working local
 * backend.
 */
using System;

namespace WelbeVel.Notifications.Api
{
    public class NullLocalNotificationService : ILocalNotification
    {
        /// <summary>
        /// Declared only to satisfy ILocalNotification; no code here invokes either event.
        /// </summary>
        public event Action<Notification> OnNotificationClickedEvent;
        public event Action<Notification> OnNotificationReceivedEvent;

        public void CancelAllNotifications()
        {
        }

        public void CancelNotification(string notificationID)
        {
        }

        /// <summary>
        /// Always false, whatever SetEnabledState was given.
        /// </summary>
        public bool GetEnabledState()
        {
            return false;
        }

        public void PostLocalNotification(Notification notification)
        {
        }

        public void ScheduleNotification(DateTime dateTime, Notification notification)
        {

        }

        public void ScheduleRepeatingNotification(DateTime dateTime, NotificationRepeatInterval interval, Notification notification)
        {
        }

        public void SetEnabledState(bool isEnabled)
        {
        }

    }
}
