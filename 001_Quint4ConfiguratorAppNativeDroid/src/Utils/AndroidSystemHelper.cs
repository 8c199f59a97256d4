/*
 * Static helpers for Android UI and system tasks: opening system settings, hiding the soft
 * keyboard, building and dismissing snackbars, showing toasts, and reading the app's version code.
 * The timed toast overload imitates a long toast. It re-shows a short toast once per interval in a
 * background loop until the returned cancellation source is cancelled, either by its own timeout
 * or by the caller.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Support.Design.Widget;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Quint4ConfiguratorAppNativeCore;

namespace Quint4ConfiguratorAppNative.Droid.Utils
{
    internal static class AndroidSystemHelper
    {
        /// <summary>
        /// Milliseconds between re-shows of the toast in TimerAsync; one second keeps a short toast
        /// continuously visible.
        /// </summary>
        private const int ToastRefreshInterval = 1000;

        public static void OpenSettings(Activity activity)
        {
            // A null activity is ignored instead of throwing.
            if (activity != null)
            {
                var intent = new Intent(global::Android.Provider.Settings.ActionSettings);
                activity.StartActivity(intent);
            }
        }

        public static void HideKeyboard(this Activity activity)
        {
            var inputMethodManager = (InputMethodManager)activity.GetSystemService(Application.InputMethodService);
            if (inputMethodManager != null)
            {
                // With no focused view there is no window token, and the keyboard is left as it
                // is.
                var token = activity.CurrentFocus?.WindowToken;
                if (token != null)
                {
                    inputMethodManager.HideSoftInputFromWindow(token, HideSoftInputFlags.NotAlways);
                }
            }
        }

        public static Snackbar CreateSnackbar(View view, int messageId, int length = Snackbar.LengthLong, int actionId = 0, Action<View> clickHandler = null)
        {
            var snackbar = Snackbar.Make(view, messageId, length);
            // Forces the message text to white by looking up the snackbar's own text view by its
            // resource id.
            snackbar.View.FindViewById<TextView>(Resource.Id.snackbar_text).SetTextColor(Color.White);

            // An action button is added only when both an action text id and a handler are given;
            // either one alone is ignored.
            if (actionId != 0 && clickHandler != null)
            {
                snackbar.SetAction(actionId, clickHandler);
            }
            return snackbar;
        }

        public static void DismissSnackbar(Snackbar snackbar)
        {
            // Safe to call with null or an already dismissed snackbar; it only dismisses one that
            // is shown or waiting.
            if (snackbar != null && snackbar.IsShownOrQueued)
            {
                snackbar.Dismiss();
            }
        }

        public static void ShowToast(Context context, int messageId, ToastLength length)
        {
            Toast.MakeText(context, messageId, length).Show();
        }

        /// <summary>
        /// Shows a toast for the specified timespan.
        /// This simulates a longer toast for example for scan results.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <param name="messageId">Message identifier.</param>
        /// <param name="milliseconds">Milliseconds.</param>
        public static CancellationTokenSource ShowToast(Context context, int messageId, long milliseconds)
        {
            var toast = Toast.MakeText(context, messageId, ToastLength.Short);
            var cts = new CancellationTokenSource();
            var timespan = TimeSpan.FromMilliseconds(milliseconds);
            // For 3500 ms the toast is shown at about 0, 1000, 2000 and 3000 ms, and the delay
            // started at 3000 ms is cancelled at 3500 ms, ending the loop. The last shown toast
            // still stays for its short length.
            cts.CancelAfter(timespan);
            try
            {
                // TimerAsync is not awaited, so the method returns the source right away while the
                // loop keeps running; cancelling the source stops it early.
                TimerAsync(cts.Token, toast);
            }
            catch (TaskCanceledException)
            {
                //expected
            }
            return cts;
        }

        private static async Task TimerAsync(CancellationToken token, Toast toast)
        {
            while (!token.IsCancellationRequested)
            {
                toast.Show();
                await Task.Delay(ToastRefreshInterval, token);
            }
        }

        public static int GetCurrentPackageVersionCode()
        {
            var context = Application.Context;
            // Flag 0 asks for the app's own package info with no extra details, from which the
            // integer version code is read.
            var info = context.PackageManager.GetPackageInfo(context.PackageName, 0);
            return info.VersionCode;
        }
    }
}
