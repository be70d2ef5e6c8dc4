namespace WelbeVel.Notifications.Api
{
    /// <summary>
    /// Sets a notification's parts one call after another, then hands it over with Build.
    /// </summary>
    public class NotificationBuilder
    {
        private readonly Notification _notification = new Notification();

        public NotificationBuilder SetTitle(string title)
        {
            _notification.Title = title;
            return this;
        }

        public NotificationBuilder SetText(string text)
        {
            _notification.Text = text;
            return this;
        }

        public NotificationBuilder SetAndroidTickerText(string androidTickerText)
        {
            _notification.AndroidTickerText = androidTickerText;
            return this;
        }

        public Notification Build()
        {
            return _notification;
        }
    }
}
