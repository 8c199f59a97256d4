/*
 * Runs the app's single-task main screen. On creation it registers analytics and a HockeyApp
 * tracker in the MvvmCross IoC container, clears EULA acceptance after an app update, and shows
 * either the terms screen or the menu. Imported configuration files come in through the static
 * MainActivityStatus.ImportIntent. They are latched in showImportedFileWhenResumed and handled in
 * OnResume: the file opens directly, or a dialog asks first when a configuration screen is in the
 * back stack. The toolbar Home button, the hardware back key and INavigationCommandsExecutor.Back
 * all go through ExecuteBackPress, where the current fragment can veto leaving, and other new
 * intents are passed to the NFC service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platforms.Android.Views;
using Quint4Configurator.Model;
using Quint4Configurator.Services;
using Quint4ConfiguratorAppNative.Droid.Fragments;
using Quint4ConfiguratorAppNative.Droid.Fragments.Interfaces;
using Quint4ConfiguratorAppNative.Droid.Receivers;
using Quint4ConfiguratorAppNative.Droid.Services;
using Quint4ConfiguratorAppNative.Droid.Utils;
using Quint4ConfiguratorAppNativeCore.Services;
using Quint4ConfiguratorAppNativeCore.Utils;
using Quint4ConfiguratorAppNativeCore.ViewModels;

namespace Quint4ConfiguratorAppNative.Droid.Activities
{
    [Activity(Label = "@string/application_name", Theme = "@style/AppTheme", LaunchMode = LaunchMode.SingleTask, Name = "quint4configuratorappnative.droid.activities.MainActivity")]
    public class MainActivity : MvxAppCompatActivity<MainViewModel>, INavigationCommandsExecutor
    {
        /// <summary>
        /// Found in OnCreate after the layout is set, so it is null before then; ExecuteBackPress
        /// checks for null before using it.
        /// </summary>
        public DrawerLayout DrawerLayout { get; set; }

        /// <summary>
        /// Set when an import intent is adopted in OnCreate or OnNewIntent and consumed once in
        /// OnResume, so the import UI is shown only while the activity is in the foreground.
        /// </summary>
        private bool showImportedFileWhenResumed;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            InitializeAnalytics();
            // The tracker is registered as a singleton first, so the Resolve on the next line
            // returns this same instance to set up.
            MvvmCross.Mvx.IoCProvider.RegisterSingleton<ITrackerService>(new HockeyAppTrackerService(this));
            MvvmCross.Mvx.IoCProvider.Resolve<ITrackerService>().SetUpTracker();

            SetContentView(Resource.Layout.activity_main);
            DrawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);

            // A newer package version forces the EULA to be accepted again. A fresh install stores
            // nothing, so the stored code reads as 0: with a current code of 12, 0 < 12 sends it
            // through here too, and storing 12 makes the next launch skip this.
            if (IsFirstExecutionAfterUpdate())
            {
                PreferencesHelper.SetBoolean(Preference.EulaAccepted, false);
                ResetFirstExecutionAfterUpdateFlag();
            }

            // A null bundle means a fresh start; when the activity is recreated, the restored
            // fragments are kept and no first screen is opened again.
            if (bundle == null)
            {
                if (PreferencesHelper.GetBoolean(Preference.EulaAccepted, false))
                {
                    ViewModel.ShowMenuAndFirstDetail();
                }
                else
                {
                    ViewModel.ShowTermsAndConditions();
                }
            }

            // The pending import is adopted as this activity's Intent and the static field is
            // cleared, so the same file is processed only once.
            if (MainActivityStatus.ImportIntent != null && ImportHelper.IsConfigurationFileIntent(MainActivityStatus.ImportIntent))
            {
                Intent = MainActivityStatus.ImportIntent;
                MainActivityStatus.ImportIntent = null;
                showImportedFileWhenResumed = true;
            }
        }

        private async System.Threading.Tasks.Task InitializeAnalytics()
        {
            var analyticsAppId = AssetsHelper.ReadFileContentFromAssets(this, "AnalyticsAppId.txt");
            if (!string.IsNullOrEmpty(analyticsAppId))
            {
                var analytics = new Quint4ConfiguratorAppNativeCore.Services.Analytics(new AnalyticsEngineFacade());
                MvvmCross.Mvx.IoCProvider.RegisterSingleton<IAnalytics>(analytics);
                await analytics.InitializeAsync(analyticsAppId);
            }
        }

        protected override void OnNewIntent(Intent intent)
        {
            // Intent is replaced first, so the NFC handler and any later OnResume see the newest
            // intent.
            Intent = intent;

            // An import takes precedence and returns early, so that intent never reaches the NFC
            // handler.
            if (MainActivityStatus.ImportIntent != null && ImportHelper.IsConfigurationFileIntent(MainActivityStatus.ImportIntent))
            {
                Intent = MainActivityStatus.ImportIntent;
                MainActivityStatus.ImportIntent = null;
                showImportedFileWhenResumed = true;
                return;
            }

            ((NfcCommunication)MvvmCross.Mvx.IoCProvider.Resolve<INfcCommunication>()).OnNewIntent(Intent);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The Home/up button opens the drawer when the back stack is empty and otherwise acts
            // as back. It returns true so base handling does not also run.
            if (item.ItemId == global::Android.Resource.Id.Home)
            {
                if (IsHomePage())
                {
                    DrawerLayout.OpenDrawer(Android.Support.V4.View.GravityCompat.Start);
                }
                else
                {
                    OnBackPressed();
                }

                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        protected override void OnResume()
        {
            // A shared static flag marks the activity as foreground; it is set before
            // base.OnResume and cleared in OnPause before base.OnPause.
            MainActivityStatus.IsResumed = true;
            base.OnResume();

            if (showImportedFileWhenResumed)
            {
                // Cleared before handling, so a later resume does not import the same file again.
                showImportedFileWhenResumed = false;
                ManageImportFileIntent(Intent);
            }
        }

        protected override void OnPause()
        {
            MainActivityStatus.IsResumed = false;
            base.OnPause();
        }

        protected override void OnStop()
        {
            base.OnStop();
        }

        protected override void OnStart()
        {
            base.OnStart();
        }

        public override void OnBackPressed()
        {
            // The hardware back key goes through the same path as Back(), so fragments can veto
            // it.
            ExecuteBackPress();
        }

        public void EnableMenuGesture()
        {
            DrawerLayout.SetDrawerLockMode(Android.Support.V4.Widget.DrawerLayout.LockModeUnlocked);
        }

        public void DisableMenuGesture()
        {
            DrawerLayout.SetDrawerLockMode(Android.Support.V4.Widget.DrawerLayout.LockModeLockedClosed);
        }

        /// <summary>
        /// force skips the current fragment's veto but not the drawer and root handling.
        /// </summary>
        public void ExecuteBackPress(bool force = false)
        {
            AndroidSystemHelper.HideKeyboard(this);

            // At the root, or before the EULA is accepted, no fragment is asked. An open drawer is
            // closed first, and otherwise the default back runs, which at the root leaves the
            // activity.
            if (IsHomePage() || !PreferencesHelper.GetBoolean(Preference.EulaAccepted, false))
            {
                if (DrawerLayout != null && DrawerLayout.IsDrawerOpen(GravityCompat.Start))
                {
                    DrawerLayout.CloseDrawers();
                    return;
                }

                base.OnBackPressed();
                return;
            }

            if (!force && !IsBackOperationAllowedByCurrentFragment())
            {
                return;
            }

            base.OnBackPressed();
        }

        private bool IsPrivacyPolicyFromConfiguration(string currentFragmentTag, string previousFragmentTag)
        {
            return string.Equals(typeof(PrivacyViewModel).Name, currentFragmentTag, StringComparison.OrdinalIgnoreCase) && string.Equals(typeof(ConfigurationViewModel).Name, previousFragmentTag, StringComparison.OrdinalIgnoreCase);
        }

        private bool IsCompanyInfoFragment(string currentFragmentTag)
        {
            return string.Equals(typeof(CompanyViewModel).Name, currentFragmentTag, StringComparison.OrdinalIgnoreCase);
        }

        private bool IsConfigurationDetailsFragment(string fragmentTag)
        {
            return string.Equals(typeof(OutputVoltageViewModel).Name, fragmentTag) ||
                   string.Equals(typeof(DeviceDataViewModel).Name, fragmentTag) ||
                   string.Equals(typeof(ControlInputViewModel).Name, fragmentTag) ||
                   string.Equals(typeof(SignalizationViewModel).Name, fragmentTag) ||
                   string.Equals(typeof(CharacteristicViewModel).Name, fragmentTag);
        }

        private bool IsBackOperationAllowedByCurrentFragment()
        {
            var isBackAllowed = true;
            // Only fragments that implement INavigationEventsListener can block back; when
            // OnNavigationBack returns false the press is swallowed.
            if (GetCurrentFragment() is INavigationEventsListener navigationEventsListener)
            {
                isBackAllowed = navigationEventsListener.OnNavigationBack();
            }

            return isBackAllowed;
        }

        private Android.Support.V4.App.Fragment GetCurrentFragment()
        {
            // Picks the first fragment in the manager's list that is not the drawer menu, so the
            // result depends on that list's order.
            return SupportFragmentManager.Fragments.FirstOrDefault(f => !(f is MenuFragment));
        }

        public void Back(bool force = false)
        {
            ExecuteBackPress(force);
        }

        private static bool IsConfigurationFragment(string fragmentTag)
        {
            return string.Equals(typeof(ConfigurationViewModel).Name, fragmentTag);
        }

        private bool IsFragmentInStack(string tag)
        {
            var result = false;
            // Linear scan of back stack entry names using an exact, case-sensitive comparison.
            for (var i = 0; i < SupportFragmentManager.BackStackEntryCount; i++)
            {
                if (SupportFragmentManager.GetBackStackEntryAt(i).Name == tag)
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        private void ManageImportFileIntent(Intent intent)
        {
            // With a configuration screen in the back stack, the user may be editing, so they are
            // asked before it is replaced. The file is imported before the dialog in both
            // branches, which is why the negative button must delete it.
            if (IsFragmentInStack("ConfigurationFragment"))
            {
                var pendingChanges = ViewModel.CurrentConfigurationHasUnsavedChanges();
                var fileFullPath = ImportHelper.ImportFile(intent);
                ShowConfigImportDialog(pendingChanges, fileFullPath);
            }
            else
            {
                var fileFullPath = ImportHelper.ImportFile(intent);
                OpenImportedFile(fileFullPath);
            }
        }

        private void OpenImportedFile(string fileFullPath)
        {
            // ImportHelper.ImportFile returns null when the import failed.
            if (fileFullPath == null)
            {
                AndroidSystemHelper.ShowToast(this, Resource.String.import_config_error, ToastLength.Short);
                return;
            }

            var fragmentToShow = GetCurrentFragment();
            // If the configuration screen is on top, it reloads itself in place; otherwise the
            // view model navigates. The name is the file name without extension, for example
            // ".../Plant.cfg" gives "Plant".
            if (fragmentToShow.Tag == "ConfigurationFragment")
            {
                if (fragmentToShow is IViewConfigurationCommander commander)
                {
                    commander.ReloadConfiguration(Path.GetFileNameWithoutExtension(fileFullPath));
                }
                else
                {
                    Toast.MakeText(this, GetString(Resource.String.import_config_error), ToastLength.Short).Show();
                }
            }
            else
            {
                ViewModel.ShowImportedConfiguration(Path.GetFileNameWithoutExtension(fileFullPath));
            }
        }

        private void ShowConfigImportDialog(bool pendingChanges, string fileFullPath)
        {
            // All three dialog strings switch together on pendingChanges, so the message and both
            // buttons always match the same case.
            var messageId = pendingChanges ? Resource.String.import_config_message_unsaved : Resource.String.import_config_message_saved;
            var positiveBtnMessageId = pendingChanges ? Resource.String.import_config_message_unsaved_positive_btn : Resource.String.import_config_message_saved_positive_btn;
            var negativeBottonMessageId = pendingChanges ? Resource.String.import_config_message_unsaved_negative_btn : Resource.String.import_config_message_saved_negative_btn;

            var dialogClickListener = new EventHandler<DialogClickEventArgs>((s, e) => OpenImportedFile(fileFullPath));
            var negativeDialogClickListener = new EventHandler<DialogClickEventArgs>((s, e) => DeleteImportedFile(fileFullPath));

            var dialog = new Android.App.AlertDialog.Builder(this);
            dialog.SetMessage(messageId);
            dialog.SetPositiveButton(positiveBtnMessageId, dialogClickListener);
            dialog.SetNegativeButton(negativeBottonMessageId, negativeDialogClickListener);

            dialog.Create().Show();
        }

        private void DeleteImportedFile(string fileFullPath)
        {
            IList<string> fileNames = new List<string>();
            // Deletes by the file name without extension, the same key OpenImportedFile would have
            // used to open it.
            fileNames.Add(Path.GetFileNameWithoutExtension(fileFullPath));

            try
            {
                MvvmCross.Mvx.IoCProvider.Resolve<IConfigurationManager>().DeleteConfigurations(fileNames);
            }
            catch (PowerSupplyConfigurationException)
            {
                // do nothing here, the catch is required to avoid crash
            }
        }

        private bool IsFirstExecutionAfterUpdate()
        {
            var previousVersionCode = PreferencesHelper.GetInteger(Preference.AppVersionCode, 0);
            var currentVersionCode = AndroidSystemHelper.GetCurrentPackageVersionCode();

            return previousVersionCode < currentVersionCode;
        }

        private void ResetFirstExecutionAfterUpdateFlag()
        {
            var currentVersionCode = AndroidSystemHelper.GetCurrentPackageVersionCode();
            // Storing the current code makes IsFirstExecutionAfterUpdate return false until the
            // package version rises again.
            PreferencesHelper.SetInteger(Preference.AppVersionCode, currentVersionCode);
        }

        private bool IsHomePage()
        {
            // An empty back stack is treated as the home page; this drives the Home button and the
            // back handling.
            return SupportFragmentManager.BackStackEntryCount == 0;
        }
    }
}
