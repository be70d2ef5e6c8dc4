using System;

namespace WelbeVel.Notifications.Api
{
    /// <summary>
    /// What a notification says, as the game sets it up.
    /// </summary>
    [Serializable]
    public class NotificationSetup
    {
        public string Title;

        public string Text;

        public string AndroidTickerText;
    }
}
