/*
 * Declares tracker setup and a call that shows a feedback page.
 */
namespace Quint4ConfiguratorAppNative.Droid.Services
{
    public interface ITrackerService
    {
        void SetUpTracker();

        void ShowFeedbackPage();
    }
}
