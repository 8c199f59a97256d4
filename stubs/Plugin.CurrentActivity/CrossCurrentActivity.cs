// Replacement of the Plugin.CurrentActivity library written for this project: follows the app's activities through the application's lifecycle callbacks.
using Android.App;
using Android.OS;

namespace Plugin.CurrentActivity
{
    public class CrossCurrentActivity : Java.Lang.Object, Application.IActivityLifecycleCallbacks
    {
        public static CrossCurrentActivity Current { get; } = new CrossCurrentActivity();

        /// <summary>The activity created or resumed last; null once it is destroyed.</summary>
        public Activity Activity { get; private set; }

        public void Init(Application application)
        {
            application.RegisterActivityLifecycleCallbacks(this);
        }

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState) => Activity = activity;

        public void OnActivityStarted(Activity activity)
        {
        }

        public void OnActivityResumed(Activity activity) => Activity = activity;

        public void OnActivityPaused(Activity activity)
        {
        }

        public void OnActivityStopped(Activity activity)
        {
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
        }

        public void OnActivityDestroyed(Activity activity)
        {
            if (Activity == activity)
            {
                Activity = null;
            }
        }
    }
}
