/*
 * Wires HockeyApp crash reporting, feedback and update checks to the activity passed in at
 * construction.
 */
using System;
using HockeyApp.Android;
using Quint4ConfiguratorAppNativeCore;

namespace Quint4ConfiguratorAppNative.Droid.Services
{
    class HockeyAppTrackerService : ITrackerService
    {
        public const String HOCKEYAPP_APPID = "YOUR_HOCKEYAPP_APP_ID";

        private Android.App.Activity activity;

        public HockeyAppTrackerService(Android.App.Activity activity)
        {
            this.activity = activity;
        }

        /// <summary>
        /// Does nothing when no activity was given. An exception from any registration step is
        /// caught and ignored, so the later steps in the block are skipped.
        /// </summary>
        public void SetUpTracker()
        {
            if (activity != null)
            {
                try
                {
                    CrashManager.Register(activity, HOCKEYAPP_APPID);
                    FeedbackManager.Register(activity, HOCKEYAPP_APPID);
                    FeedbackManager.CheckForAnswersAndNotify(activity);
                    UpdateManager.Register(activity, HOCKEYAPP_APPID);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Uses the same stored activity as SetUpTracker.
        /// </summary>
        public void ShowFeedbackPage()
        {
            FeedbackManager.ShowFeedbackActivity(activity);
        }
    }
}
