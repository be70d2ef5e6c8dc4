namespace WelbeVel.Notifications.Api
{
    /// <summary>
    /// How often a scheduled notification repeats. No caller names a value yet.
    /// </summary>
    public enum NotificationRepeatInterval
    {
    }
}
