/*
 * Posts, schedules and cancels local notifications, and holds the on/off state that
 * NotificationHandler passes it. Its events report notifications that are clicked or received, and
 * single notifications are cancelled by their string ID.
 */
using System;

namespace WelbeVel.Notifications.Api
{
    public interface ILocalNotification
    {
        event Action<Notification> OnNotificationClickedEvent;
        event Action<Notification> OnNotificationReceivedEvent;

        void CancelAllNotifications();

        void CancelNotification(string notificationID);

        bool GetEnabledState();

        void PostLocalNotification(Notification notification);

        void ScheduleNotification(DateTime dateTime, Notification notification);

        void ScheduleRepeatingNotification(DateTime dateTime, NotificationRepeatInterval interval, Notification notification);

        void SetEnabledState(bool isEnabled);
    }
}
