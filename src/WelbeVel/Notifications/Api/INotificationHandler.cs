/*
 * The game's entry point for notifications: CreateNotification gives a builder, and the handler
 * posts, schedules or cancels what it builds. In the tests it keeps the enabled choice in
 * PlayerPrefs and passes it to both of its services.
 */
using System;

namespace WelbeVel.Notifications.Api
{
    public interface INotificationHandler
    {
        void SetEnabledState(bool isEnabled);

        bool GetEnabledState();

        NotificationBuilder CreateNotification();

        void PostLocalNotification(Notification notification);

        void ScheduleNotification(DateTime dateTime, Notification notification);

        void ScheduleRepeatingNotification(DateTime dateTime, NotificationRepeatInterval interval, Notification notification);

        void CancelNotification(string notificationID);

        void CancelAllNotifications();
    }
}
