// Stand-in of the crash, feedback and update service written for this project: it records the app id each part is registered with and sends nothing.
using Android.Content;

namespace HockeyApp.Android
{
    public static class CrashManager
    {
        public static string AppId { get; private set; }

        public static void Register(Context context, string appId) => AppId = appId;
    }

    public static class UpdateManager
    {
        public static string AppId { get; private set; }

        public static void Register(Context context, string appId) => AppId = appId;
    }

    public static class FeedbackManager
    {
        public static string AppId { get; private set; }

        public static void Register(Context context, string appId) => AppId = appId;

        /// <summary>No feedback is ever sent, so there are no answers to notify of.</summary>
        public static void CheckForAnswersAndNotify(Context context)
        {
        }

        /// <summary>The feedback form: hands the user to a sending app, with the subject filled in.</summary>
        public static void ShowFeedbackActivity(Context context)
        {
            context.StartActivity(new Intent(Intent.ActionSend).SetType("text/plain").PutExtra(Intent.ExtraSubject, "Feedback"));
        }
    }
}
