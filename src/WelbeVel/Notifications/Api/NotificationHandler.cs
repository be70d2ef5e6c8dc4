/*
 * Holds one local and one remote notification service, forwards posting, scheduling and cancelling
 * calls to the local one, and keeps both services' enabled state in step with a flag persisted in
 * PlayerPrefs. The constructor reads the stored flag, pushes it to both services, then attaches
 * logging handlers to their events, and the finalizer detaches them. Callers get an empty
 * NotificationBuilder from CreateNotification, build a Notification, and pass it to the post or
 * schedule methods.
 */
using System;
using UnityEngine;

namespace WelbeVel.Notifications.Api
{
    public class NotificationHandler : INotificationHandler
    {
        const string _isEnabledPrefKey = "Notification_Manager_Enabled";
        const int _defaultEnabledState = 1;

        ILocalNotification _localNotificationService;
        IRemoteNotification _remoteNotificationService;

        bool _isInitialized;

        /// <summary>
        /// SetServicesEnabledState calls both services without null checks, so both arguments must
        /// be non-null even though RegisterEvents tolerates null.
        /// </summary>
        public NotificationHandler(ILocalNotification localNotification, IRemoteNotification remoteNotification)
        {
            _localNotificationService = localNotification;
            _remoteNotificationService = remoteNotification;

            SetServicesEnabledState(IsEnabled);
            RegisterEvents();
        }

        /// <summary>
        /// A missing key falls back to 1, so a fresh install reads as enabled; any stored nonzero
        /// value also reads as enabled, while the setter only ever writes 0 or 1.
        /// </summary>
        bool IsEnabled
        {
            get
            {
                return (PlayerPrefs.GetInt(_isEnabledPrefKey, _defaultEnabledState) == 0) ? false : true;
            }
            set
            {
                PlayerPrefs.SetInt(_isEnabledPrefKey, (value == false) ? 0 : 1);
            }
        }

        /// <summary>
        /// Runs only when the garbage collector finalizes this object, at a time the code does not
        /// control.
        /// </summary>
        ~NotificationHandler()
        {
            UnregisterEvents();
        }

        /// <summary>
        /// Persists the flag before applying it, so SetEnabledState(false) stores 0 and a handler
        /// constructed later also starts with both services disabled.
        /// </summary>
        public void SetEnabledState(bool isEnabled)
        {
            IsEnabled = isEnabled;
            SetServicesEnabledState(isEnabled);
        }

        public bool GetEnabledState()
        {
            return IsEnabled;
        }

        /// <summary>
        /// Returns a new, unfilled builder on each call; nothing is posted until the built
        /// Notification is passed to a post or schedule method.
        /// </summary>
        public NotificationBuilder CreateNotification()
        {
            return new NotificationBuilder();
        }

        public void PostLocalNotification(Notification notification)
        {
            _localNotificationService.PostLocalNotification(notification);
        }

        /// <summary>
        /// Like the other posting and cancelling methods, this goes only to the local service; the
        /// remote service is never asked to post.
        /// </summary>
        public void ScheduleNotification(DateTime dateTime, Notification notification)
        {
            _localNotificationService.ScheduleNotification(dateTime, notification);
        }

        public void ScheduleRepeatingNotification(DateTime dateTime, NotificationRepeatInterval interval, Notification notification)
        {
            _localNotificationService.ScheduleRepeatingNotification(dateTime, interval, notification);
        }
        public void CancelNotification(string notificationID)
        {
            _localNotificationService.CancelNotification(notificationID);
        }

        public void CancelAllNotifications()
        {
            _localNotificationService.CancelAllNotifications();
        }

        /// <summary>
        /// Each service is checked separately, so a null service is skipped here; only the remote
        /// service offers OnFinishedRegister.
        /// </summary>
        void RegisterEvents()
        {
            if (_remoteNotificationService != null)
            {
                _remoteNotificationService.OnFinishedRegister += OnRemoteFinishedRegister;
                _remoteNotificationService.OnNotificationClickedEvent += OnRemoteNotificationClickedEvent;
                _remoteNotificationService.OnNotificationReceivedEvent += OnRemoteNotificationReceivedEvent;
            }

            if (_localNotificationService != null)
            {
                _localNotificationService.OnNotificationClickedEvent += OnLocalNotificationClickedEvent;
                _localNotificationService.OnNotificationReceivedEvent += OnLocalNotificationReceivedEvent;
            }
        }

        /// <summary>
        /// Mirrors RegisterEvents handler for handler, so every subscription made there is removed
        /// here.
        /// </summary>
        void UnregisterEvents()
        {
            if (_remoteNotificationService != null)
            {
                _remoteNotificationService.OnFinishedRegister -= OnRemoteFinishedRegister;
                _remoteNotificationService.OnNotificationClickedEvent -= OnRemoteNotificationClickedEvent;
                _remoteNotificationService.OnNotificationReceivedEvent -= OnRemoteNotificationReceivedEvent;
            }

            if (_localNotificationService != null)
            {
                _localNotificationService.OnNotificationClickedEvent -= OnLocalNotificationClickedEvent;
                _localNotificationService.OnNotificationReceivedEvent -= OnLocalNotificationReceivedEvent;
            }
        }

        void SetServicesEnabledState(bool isEnabled)
        {
            _localNotificationService.SetEnabledState(isEnabled);
            _remoteNotificationService.SetEnabledState(isEnabled);
        }

        void OnRemoteNotificationReceivedEvent(Notification notification)
        {
            Debug.Log("OnRemoteNotificationReceivedEvent - Notification : " + notification.Title + " " + notification.Text);
        }

        void OnRemoteNotificationClickedEvent(Notification notification)
        {
            Debug.Log("OnRemoteNotificationClickedEvent - Notification : " + notification.Title + " " + notification.Text);
        }

        /// <summary>
        /// Receives the remote registration result as a device token and an error string, and only
        /// logs both.
        /// </summary>
        void OnRemoteFinishedRegister(string deviceToken, string error)
        {
            Debug.Log("OnRemoteFinishedRegister - devicetoken : " + deviceToken + " || error : " + error);
        }

        void OnLocalNotificationReceivedEvent(Notification notification)
        {
            Debug.Log("OnLocalNotificationReceivedEvent - Notification : " + notification.Title + " " + notification.Text);
        }

        /// <summary>
        /// Being static, this handler holds no reference to the instance it was registered from.
        /// </summary>
        static void OnLocalNotificationClickedEvent(Notification notification)
        {
            Debug.Log("OnLocalNotificationClickedEvent - Notification : " + notification.Title + " " + notification.Text);
        }
    }
}
