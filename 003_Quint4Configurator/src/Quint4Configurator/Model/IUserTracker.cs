/*
 * Hooks to show a feedback form and report an exception, with a termination flag.
 */
namespace Quint4Configurator.Model
{
    public interface IUserTracker
    {
        void ShowFeedbackForm();

        void TraceException(object exception, bool terminate);
    }
}
