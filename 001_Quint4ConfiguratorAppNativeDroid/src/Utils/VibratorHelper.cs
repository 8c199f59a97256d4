/*
 * Gives haptic feedback: a pulsed pattern for errors and a single long buzz for success, and does
 * nothing on devices without a vibrator.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Quint4ConfiguratorAppNativeCore.Utils;

namespace Quint4ConfiguratorAppNative.Droid.Utils
{
    #region Class

    class VibratorHelper : IVibratorHelper
    {
        #region Fields

        const int longTime = 600;
        const int shortTime = 200;

        #endregion

        #region Public Methods

        public void ErrorVibration()
        {
            var vibrator = (Vibrator)Application.Context.GetSystemService(Context.VibratorService);

            if (vibrator != null && vibrator.HasVibrator)
            {
                // Android reads the pattern as alternating off and on times in milliseconds,
                // starting with off. Here that means no delay, then three 200 ms pulses separated
                // by 200 ms pauses.
                long[] pattern = {
                0,
                shortTime,
                shortTime,
                shortTime,
                shortTime,
                shortTime
            };

                // A repeat index of -1 plays the pattern once without repeating.
                vibrator.Vibrate(pattern, -1);
            }
        }

        public void SucessVibration()
        {
            var vibrator = (Vibrator)Application.Context.GetSystemService(Context.VibratorService);

            if (vibrator != null && vibrator.HasVibrator)
            {
                vibrator.Vibrate(longTime);
            }
        }
        #endregion
    }

    #endregion
}
