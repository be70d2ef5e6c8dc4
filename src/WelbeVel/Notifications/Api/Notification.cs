/*
 * Plain data for one notification: title, body text and Android ticker text.
 */
namespace WelbeVel.Notifications.Api
{
    public class Notification
    {
        public string Title { get; set; }

        public string Text { get; set; }

        public string AndroidTickerText { get; set; }
    }
}
