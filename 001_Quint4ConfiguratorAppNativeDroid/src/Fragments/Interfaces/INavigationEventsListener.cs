/*
 * Lets a fragment veto back navigation; returning false keeps it shown.
 */
namespace Quint4ConfiguratorAppNative.Droid.Fragments.Interfaces
{
    public interface INavigationEventsListener
    {
        bool OnNavigationBack();
    }
}
