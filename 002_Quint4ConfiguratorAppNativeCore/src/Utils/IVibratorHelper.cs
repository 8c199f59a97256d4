/*
 * Declares two vibration patterns, one for error and one for success.
 */
namespace Quint4ConfiguratorAppNativeCore.Utils
{
    public interface IVibratorHelper
    {
        void ErrorVibration();

        void SucessVibration();
    }
}
