/*
 * Output characteristic choices; Unknown comes first, so it is the default.
 */
namespace Quint4ConfiguratorPcl.ViewModel
{
    public enum Characteristic{
        Unknown,
        UICharacteristic,
        FuseModel,
        FuseModeVoltage,
        Hicup
    };
}
