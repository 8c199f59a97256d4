/*
 * Keys for stored settings: EULA and privacy acceptance, last version code.
 */
namespace Quint4ConfiguratorAppNativeCore.Utils
{
    public enum Preference
    {
        EulaAccepted,
        PrivacyPolicyAccepted,
        AppVersionCode
    }
}
