/*
 * Shows the licence-agreement screen inside the main content area, without adding it to the back
 * stack. Two buttons copy a bundled raw file, the agreement or the privacy policy, and open it in
 * an external viewer through ExportHelper. A third button closes the app, and each change of the
 * view model's acceptance flag is written to preferences.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Quint4ConfiguratorAppNative.Droid.Utils;
using Quint4ConfiguratorAppNativeCore.ViewModels;
using System;
using Quint4ConfiguratorAppNativeCore.Utils;

namespace Quint4ConfiguratorAppNative.Droid.Fragments
{
    #region Class

    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.main_content)]
    [Register("EULAFragment")]
    public class EULAFragment : BaseFragment<EULAViewModel>
    {
        #region Properties

        protected override int FragmentId { get { return Resource.Layout.EULAFragment; } }

        protected override int TitleId { get { return Resource.String.eula_title; } }

        #endregion

        #region Lifecyle Methods

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // Runs after base.OnCreateView, so ViewModel is available to the handlers wired below.
            BaseViewModel = ViewModel;

            view.FindViewById<Button>(Resource.Id.eula_button).Click += LaunchEulaFile;
            view.FindViewById<Button>(Resource.Id.privacy_button).Click += LaunchPrivacyFile;
            // Subscribes on every view creation and stores the current ViewModel.AcceptedEula
            // under Preference.EulaAccepted on each change.
            ViewModel.EulaAcceptanceChanged += (sender, args) => { PreferencesHelper.SetBoolean(Preference.EulaAccepted, ViewModel.AcceptedEula); };

            var closeButton = view.FindViewById<Button>(Resource.Id.eula_close_button);
            closeButton.Click += CloseApplication;

            return view;
        }

        public async void LaunchEulaFile(object sender, EventArgs e)
        {
            // TaskInProgress is true only while the raw resource is copied and the viewer is
            // launched. A false result shows a toast; this happens when there is no export folder,
            // the copy fails, or no outside app handles the file.
            ViewModel.TaskInProgress = true;
            var actionResult = await ExportHelper.ViewAssetFileWithExternalAppAsync(Activity, Resource.Raw.Quint_Configurator_EULA, GetString(Resource.String.eula_file_name));
            ViewModel.TaskInProgress = false;
            if (!actionResult)
            {
                Toast.MakeText(Activity, GetString(Resource.String.export_no_file_export), ToastLength.Short).Show();
            }
        }

        public async void LaunchPrivacyFile(object sender, EventArgs e)
        {
            ViewModel.TaskInProgress = true;
            var actionResult = await ExportHelper.ViewAssetFileWithExternalAppAsync(Activity, Resource.Raw.Quint_Configurator_PrivacyPolicy, GetString(Resource.String.privacy_file_name));
            ViewModel.TaskInProgress = false;
            if (!actionResult)
            {
                Toast.MakeText(Activity, GetString(Resource.String.export_no_file_config), ToastLength.Short).Show();
            }
        }

        public void CloseApplication(object sender, EventArgs e)
        {
            // Finishes the activity and removes its task from the recent-tasks list.
            RequireActivity().FinishAndRemoveTask();
        }
        #endregion
    }
    #endregion
}
