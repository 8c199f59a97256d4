/*
 * Reads and writes boolean and integer settings in the app's default shared preferences, using
 * each Preference value's string form as the key.
 */
using Android.App;
using Android.Content;
using Android.Preferences;

namespace Quint4ConfiguratorAppNativeCore.Utils
{
    public static class PreferencesHelper
    {
        /// <summary>
        /// Fetched again from the application context on every access, so this class caches nothing
        /// between calls.
        /// </summary>
        private static ISharedPreferences Preferences => PreferenceManager.GetDefaultSharedPreferences(Application.Context);

        public static bool GetBoolean(Preference preference, bool defaultValue)
        {
            return Preferences.GetBoolean(preference.ToString(), defaultValue);
        }

        public static void SetBoolean(Preference preference, bool value)
        {
            // Each setter opens its own editor and saves only its one key with Apply, which
            // returns no success flag.
            Preferences.Edit().PutBoolean(preference.ToString(), value).Apply();
        }

        public static int GetInteger(Preference preference, int defaultValue)
        {
            return Preferences.GetInt(preference.ToString(), defaultValue);
        }

        public static void SetInteger(Preference preference, int value)
        {
            Preferences.Edit().PutInt(preference.ToString(), value).Apply();
        }
    }
}
