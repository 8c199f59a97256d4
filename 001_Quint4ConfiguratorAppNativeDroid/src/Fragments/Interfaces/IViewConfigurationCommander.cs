/*
 * Lets a shown configuration screen reload itself from an imported name.
 */
namespace Quint4ConfiguratorAppNative.Droid.Fragments.Interfaces
{
    public interface IViewConfigurationCommander
    {
        void ReloadConfiguration(string configurationFileName);
    }
}
