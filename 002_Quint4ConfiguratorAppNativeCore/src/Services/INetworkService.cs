/*
 * Declares a single check of whether the device is connected.
 */
namespace Quint4ConfiguratorAppNativeCore.Services
{
    public interface INetworkService
    {
        bool IsDeviceConnected();
    }
}
