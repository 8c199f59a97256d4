/*
 * Lets fragments ask the host activity to go back, optionally forced.
 */
namespace Quint4ConfiguratorAppNative.Droid.Fragments.Interfaces
{
    public interface INavigationCommandsExecutor
    {
        void Back(bool force = false);
    }
}
