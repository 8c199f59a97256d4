/*
 * Runs the configuration screen: creating the view loads the configuration through the view model,
 * tags it with the app id, and wires the floating button to a slide-up panel hosted by the child
 * WriteNfcFragment. View-model events are subscribed in OnResume and unsubscribed in OnPause, so
 * their snackbars, toasts and dialogs appear only while the screen is in front. Menu items run
 * save, save-as, share, datasheet and factory restore. The panel's height is measured once by a
 * global layout listener before any slide animation uses it. Back presses first close the panel,
 * then warn about unsaved changes, and only then pop the fragment.
 */
using System;
using System.Threading;
using Android.Animation;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V7.App;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Quint4Configurator.Model;
using Quint4Configurator.Tools;
using Quint4ConfiguratorAppNative.Droid.Fragments.Interfaces;
using Quint4ConfiguratorAppNative.Droid.Services;
using Quint4ConfiguratorAppNative.Droid.Utils;
using Quint4ConfiguratorAppNativeCore.ViewModels;
using Quint4ConfiguratorAppNativeCore.Utils;
using Quint4ConfiguratorPcl.ViewModel;

using Java.Lang;
using View = Android.Views.View;

namespace Quint4ConfiguratorAppNative.Droid.Fragments
{
	[MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.main_frame, true)]
	[Register("ConfigurationFragment")]
	public class ConfigurationFragment : 
        BaseFragment<ConfigurationViewModel>, ViewTreeObserver.IOnGlobalLayoutListener, IViewConfigurationCommander
    {
        /// <summary>
        /// Handed to the view model as AppId when the view is created.
        /// </summary>
        private const string DroidAppId = "QuintPowerApp";
        private const int WriteNfcPanelAnimationDuration = 400;
        private const int WriteNfcShadowAnimationDuration = 300;
		/// <summary>
		/// Cancellation source returned by the repeating invalid-OR toast; cancelling it stops the
		/// redisplay. It stays null until that toast has been shown once.
		/// </summary>
		private CancellationTokenSource ctTotast;
        /// <summary>
        /// Zero until OnGlobalLayout measures the panel; the slide animations start or end at this
        /// offset.
        /// </summary>
        private int writeNfcRootLayoutHeight;
        private View configurationCoordinatorLayout;
        private View writeNfcRootLayout;
        private View writeShadowLayout;
        /// <summary>
        /// The first OnPrepareOptionsMenu after a menu is created must leave the invalid-OR toast
        /// alone; later prepares, such as opening the overflow, cancel it.
        /// </summary>
        private bool firstMenuPrepare = true;
        private Snackbar snackbar;
		/// <summary>
		/// Used when no privacy-policy preference has been stored yet.
		/// </summary>
		private const bool DefaultPrivacyPolicyAccepted = true; 

		protected override int FragmentId {
			get { return Resource.Layout.fragment_configuration; }
		}

		protected override int TitleId { get { return Resource.String.menu_config; } }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{			
			var view = base.OnCreateView(inflater, container, savedInstanceState);
			HasOptionsMenu = true;

			// Gives the base class its view model for the info menu item; the configuration is
			// loaded here because OnCreateOptionsMenu shows items only once ConfigurationLoaded is
			// set.
			BaseViewModel = ViewModel;
			ViewModel.LoadConfiguration();
            ViewModel.AppId = DroidAppId;

            // Must run after the view model is in place, since it hands ViewModel.WriteNfcVM to
            // the child write fragment.
            SetupUIComponents(view);

            return view;
		}
			
		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			// DrawerToggle is created only when the layout has a toolbar, so this line requires
			// fragment_configuration to contain one.
			DrawerToggle.DrawerIndicatorEnabled = false;   
			base.OnViewCreated(view, savedInstanceState);
		}
	
        public override void OnResume()
        {			
            // Handlers are attached before the pending alerts below, so events raised from here on
            // reach this screen.
            RegisterEvents();
			ViewModel.IsPrivacyPolicyAccepted = PreferencesHelper.GetBoolean(Preference.PrivacyPolicyAccepted, DefaultPrivacyPolicyAccepted);

			// These flags stay set while the screen is paused, so alerts raised meanwhile are
			// shown on the next resume.
			if (ViewModel.isInputVoltageOkFixed)
			{
				ShowInputVoltageAlert();		
			}

            if (ViewModel.PendingInvalidOrMessage)
            {
                DisplayInvalidOrMessage();
            }
            base.OnResume();
        }

        private void RegisterEvents()
        {
            ViewModel.PrivacyPolicyNotAccepted += Fragment_PrivacyPolicyNotAccepted;
            ViewModel.NoConnectivityDetected += Fragment_NoConnectivityDetected;
            ViewModel.DataSheetUrlObtained += Fragment_DataSheetUrlObtained;
            ViewModel.InvalidSignalingOr += Fragment_InvalidOR;
			ViewModel.ConfigurationSaved += ConfigurationSavedEventHandler;
        }

        private void UnregisterEvents()
        {
            ViewModel.PrivacyPolicyNotAccepted -= Fragment_PrivacyPolicyNotAccepted;
            ViewModel.NoConnectivityDetected -= Fragment_NoConnectivityDetected;
            ViewModel.DataSheetUrlObtained -= Fragment_DataSheetUrlObtained;
            ViewModel.InvalidSignalingOr -= Fragment_InvalidOR;
			ViewModel.ConfigurationSaved -= ConfigurationSavedEventHandler;
        }

        public override void OnPause()
		{
            UnregisterEvents();

            // Dismisses any open snackbar and stops the repeating toast so neither stays on screen
            // after the fragment leaves the foreground.
            AndroidSystemHelper.DismissSnackbar(snackbar);

            CancelInvalidOrToast();

			base.OnPause();
		}

        public void RemoveCurrentFragmentFromBackstack()
        {
            FragmentManager.PopBackStack();
		}
		

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{	
			// Until the configuration is loaded the menu stays empty; the restore item is kept
			// only for NFC configurations.
			if (ViewModel.ConfigurationLoaded)
			{
                inflater.Inflate(Resource.Menu.configuration_menu, menu);

                if (!ViewModel.IsNfcConfiguration)
                {
                    menu.RemoveItem(Resource.Id.menu_restore);
                }
            }
			// Any rebuild of the menu, including through InvalidateOptionsMenu in
			// HideWriteNfcView, resets the flag so the next prepare counts as the first.
			firstMenuPrepare = true;
		}

		public override void OnPrepareOptionsMenu(IMenu menu)
		{
			if (!firstMenuPrepare)
			{
				CancelInvalidOrToast();
			}
			firstMenuPrepare = false;
			base.OnPrepareOptionsMenu(menu);
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// Any menu choice, handled or not, stops the repeating invalid-OR toast.
			CancelInvalidOrToast();

            var temItemId = item.ItemId;
            // Save passes true when there is no file name yet, the same value Save As always
            // passes.
            if (temItemId == Resource.Id.menu_save)
            {
                ViewModel.SaveConfigurationAsync(string.IsNullOrEmpty(ViewModel.FileName));
            }
            else if (temItemId == Resource.Id.menu_info)
            {
                ViewModel.GoToCompanyInfo();
            }
            else if (temItemId == Resource.Id.menu_share)
            {
                ShareConfiguration();
            }
            else if (temItemId == Resource.Id.menu_save_as)
            {
                ViewModel.SaveConfigurationAsync(true);
            }
            else if (temItemId == Resource.Id.menu_datasheet)
            {
                ShowDataSheet();
            }
            else if (temItemId == Resource.Id.menu_restore)
            {
                RestoreToFactorySettings();
            }
            else
            {
                return false;
            }
            return true;
		}

		private void RestoreToFactorySettings()
		{
            // Customer-specific units only get a toast. For all others the restore runs, and its
            // outcome is read back from IsFactorySet.
            if (IsCustomerSpecificPowerSupply())
            {
                AndroidSystemHelper.ShowToast(Activity, Resource.String.RestoreNotAvailable, ToastLength.Long);
                return;
            }   

            RestoreConfiguration();                
            ShowRestoreResultMessage();
		}

        /// <summary>
        /// IsFactorySet is cleared first so the result message reflects only this attempt. For
        /// example, with KMAT_Enabled true and KMAT_NoParams 5, neither branch matches, nothing is
        /// restored, the flag stays false and RestoreNotOk is shown.
        /// </summary>
        private void RestoreConfiguration()
        {
            ViewModel.AppViewModel.IsFactorySet = false;

            if (IsDefaultPowerSupply())
            {
                ViewModel.RestoreToDefaultDeviceConfiguration();
            }
            else if (IsKMATPreconfiguredPowerSupply())
            {
                ViewModel.RestoreToKMATConfiguration();
            }
        }

        private void ShowRestoreResultMessage()
        {
            if (ViewModel.AppViewModel.IsFactorySet)
            {
                AndroidSystemHelper.ShowToast(Activity, Resource.String.RestoreOk, ToastLength.Long);
            }
            else
            {
                AndroidSystemHelper.ShowToast(Activity, Resource.String.RestoreNotOk, ToastLength.Long);
            }
        }

        /// <summary>
        /// Any unit with KMAT_Enabled false takes the default-configuration restore.
        /// </summary>
        private bool IsDefaultPowerSupply()
        {
            return !ViewModel.AppViewModel.DeviceData.KMAT_Enabled;
        }

        /// <summary>
        /// KMAT_Enabled with KMAT_NoParams equal to 2 blocks restore entirely.
        /// </summary>
        private bool IsCustomerSpecificPowerSupply()
        {
            return ViewModel.AppViewModel.DeviceData.KMAT_Enabled && ViewModel.AppViewModel.DeviceData.KMAT_NoParams == 2;
        }

        /// <summary>
        /// KMAT_Enabled with KMAT_NoParams equal to 17 selects the KMAT restore.
        /// </summary>
        private bool IsKMATPreconfiguredPowerSupply()
        {
            return ViewModel.AppViewModel.DeviceData.KMAT_Enabled && ViewModel.AppViewModel.DeviceData.KMAT_NoParams == 17;
        }

        /// <summary>
        /// The datasheet link does not come back from this call; it arrives through
        /// DataSheetUrlObtained, which is handled only while the fragment is resumed.
        /// </summary>
        private async void ShowDataSheet()
        {
            await ViewModel.ShowDataSheet();
        }

        private void SaveConfiguration()
        {
            ViewModel.SaveConfiguration(null);
            Toast.MakeText(Activity, GetString(Resource.String.ConfigurationHasBeenSaved), ToastLength.Short).Show();
		}


        private void Fragment_NoConnectivityDetected(object sender, System.EventArgs e)
        {
            // The snackbar action opens system settings so connectivity can be turned on.
            snackbar = AndroidSystemHelper.CreateSnackbar(configurationCoordinatorLayout, Resource.String.NoConectivityDetected, Snackbar.LengthShort, Resource.String.snackbar_action_settings, 
                            new Action<View>((v) => AndroidSystemHelper.OpenSettings(Activity)));
            snackbar.Show();
        }

        private void Fragment_PrivacyPolicyNotAccepted(object sender, System.EventArgs e)
        {
            // Anchored on the fragment's root view rather than the coordinator layout used by the
            // other snackbars.
            snackbar = AndroidSystemHelper.CreateSnackbar(View, Resource.String.ThereAreDevicesWithHighTripTimesWithThisConfiguration, Snackbar.LengthLong, Resource.String.Change, 
                            new Action<View>((v) => ViewModel.GoToPrivacyPolicy()));
            snackbar.Show();
        }

        private void Fragment_InvalidOR(object sender, System.EventArgs e)
        {
            DisplayInvalidOrMessage();
        }

		private void DisplayInvalidOrMessage()
		{
			// Keeps the returned cancellation source so menu use, opening the NFC panel or pausing
			// can stop the redisplay. Clearing the pending flag keeps OnResume from showing the
			// message a second time.
			CancelInvalidOrToast();
			ctTotast = AndroidSystemHelper.ShowToast(Activity, Resource.String.dialog_invalid_signaling_or_message, milliseconds: 10000);
			ViewModel.PendingInvalidOrMessage = false;
		}

		private void CancelInvalidOrToast()
		{
			// The source is not reset after cancelling, so later calls cancel it again, which has
			// no further effect.
			if (ctTotast != null)
			{
				ctTotast.Cancel();
			}
		}

		private void ConfigurationSavedEventHandler(object sender, EventArgs e)
		{
			AndroidSystemHelper.ShowToast(Activity, Resource.String.ConfigurationHasBeenSaved, ToastLength.Short);
		}

        private void Fragment_DataSheetUrlObtained(object sender, UrlEventArgs urlArgs)
        {
            // Only a valid URL is opened. Every other result, including any type not listed here,
            // produces a dialog under the same datasheet title.
            switch (urlArgs.ResponseType)
            {
                case UrlEventArgs.ResultType.OK:
                    NetworkService.LaunchUrl(Activity, urlArgs.Url);
                    break;
                case UrlEventArgs.ResultType.UrlNotFound:
                    ShowMessageDialog(Resource.String.dialog_about_datasheet_title, Resource.String.dialog_datasheet_not_found);
                    break;
                case UrlEventArgs.ResultType.GenericError:
                    ShowMessageDialog(Resource.String.dialog_about_datasheet_title, Resource.String.dialog_datasheet_no_valid_configuration);
                    break;
                default:
                    ShowMessageDialog(Resource.String.dialog_about_datasheet_title, Resource.String.dialog_datasheet_url_rquest_error);
                    break;
            }
        }

        private void ShowMessageDialog(int titleResId, int messageResId)
        {
            Android.App.AlertDialog.Builder responseDialog = new Android.App.AlertDialog.Builder(Activity);
            responseDialog.SetTitle(titleResId);
            responseDialog.SetMessage(messageResId);
            // The empty handler only closes the dialog.
            responseDialog.SetNeutralButton(Resource.String.dialog_ok, delegate { });
            responseDialog.Create().Show();
        }	

        private void SetupUIComponents(View view)
        {
            // The floating button opens the NFC panel only after the checks in WriteNfc pass.
            view.FindViewById<FloatingActionButton>(Resource.Id.fab).Click += (a, c) => WriteNfc();

            configurationCoordinatorLayout = view.FindViewById<CoordinatorLayout>(Resource.Id.configurationCoordinatorLayout);

            writeNfcRootLayout = view.FindViewById(Resource.Id.write_nfc_fragment_layout);
            // Invisible rather than Gone, so the panel is still laid out and OnGlobalLayout can
            // read a real height; a Gone view would measure 0.
            writeNfcRootLayout.Visibility = ViewStates.Invisible;
            writeNfcRootLayout.ViewTreeObserver.AddOnGlobalLayoutListener(this);

            writeShadowLayout = view.FindViewById(Resource.Id.write_shadow_layout);
            // The shadow starts hidden; tapping it while the panel is open closes the panel.
            writeShadowLayout.Visibility = ViewStates.Gone;
            writeShadowLayout.Click += (a, c) => HideWriteNfcView();
            (ChildFragmentManager.FindFragmentById(Resource.Id.write_nfc_fragment) as WriteNfcFragment).WriteNfcViewModel = ViewModel.WriteNfcVM;
        }

        /// <summary>
        /// The checks run in order: NFC supported, then enabled, then not password-protected. The
        /// first one that fails shows its snackbar and the panel stays closed. The success handler
        /// is attached only when the panel opens and is detached in HideWriteNfcView.
        /// </summary>
        private void WriteNfc()
        {
            if (!ViewModel.WriteNfcVM.IsNfcSupported)
            {
                ShowNfcUnavailableMessage();
                return;
            }

            if (!ViewModel.WriteNfcVM.IsNfcEnabled)
			{
				ShowNfcDisabledMessage();
				return;
			}

            if (ViewModel.WriteNfcVM.IsCurrentConfigurationPasswordProtected)
            {
                ShowNfcPowerSupplyIsPasswordProtected();
                return;
            }

            ViewModel.WriteNfcVM.WritingCompletedSuccessfully += WriteNfc_CompletedSuccessfully;

            CancelInvalidOrToast();

            ShowWriteNfcView();
        }

        private void ShowWriteNfcView()
        {
            writeNfcRootLayout.Visibility = ViewStates.Visible;
            // Places the panel one full height below its resting place before the slide, so it
            // does not flash in its final position. For example, with a height of 600 it slides
            // from 600 to 0.
            writeNfcRootLayout.TranslationY = writeNfcRootLayoutHeight;
            CreateTranslatorYAnimator(writeNfcRootLayoutHeight, 0, writeNfcRootLayout).Start();

            writeShadowLayout.Visibility = ViewStates.Visible;
            writeShadowLayout.Alpha = 0;
            CreateAlphaAnimator(0f, 1f, writeShadowLayout).Start();

            // Lets the child fragment start its own work when the panel appears.
            NotifyWriteFragmentVisibilityChange(true);
        }

        private void HideWriteNfcView()
        {
            var animatorYWrite = CreateTranslatorYAnimator(0, writeNfcRootLayoutHeight, writeNfcRootLayout);
            animatorYWrite.Start();
            // Visibility changes to Gone only when the slide ends, so the panel stays visible
            // while it moves out.
            animatorYWrite.AnimationEnd += (sender, arg) => { writeNfcRootLayout.Visibility = ViewStates.Gone; };

            var animatorAlphaWrite = CreateAlphaAnimator(1f, 0f, writeShadowLayout);
            animatorAlphaWrite.Start();
            animatorAlphaWrite.AnimationEnd += (sender, arg) => { writeShadowLayout.Visibility = ViewStates.Gone; };

            NotifyWriteFragmentVisibilityChange(false);

            // Detaches the success handler so a later write does not close a panel that is already
            // gone.
            ViewModel.WriteNfcVM.WritingCompletedSuccessfully -= WriteNfc_CompletedSuccessfully;
            // Rebuilds the menu, which also resets firstMenuPrepare through OnCreateOptionsMenu.
            Activity.InvalidateOptionsMenu();
        }

        /// <summary>
        /// Animates TranslationY frame by frame from start to end over 400 ms with
        /// accelerate-decelerate easing; the caller must call Start.
        /// </summary>
        private ValueAnimator CreateTranslatorYAnimator(int start, int end, View view){
            var animator = ValueAnimator.OfInt(start, end);
            animator.SetDuration(WriteNfcPanelAnimationDuration);
            animator.SetInterpolator(AnimationUtils.LoadInterpolator(Activity, Android.Resource.Interpolator.AccelerateDecelerate));
            animator.Update += (sender, e) =>
            {
                int animatedValue = (int)animator.AnimatedValue;
                view.TranslationY = animatedValue;
            };
            return animator;
        }

        /// <summary>
        /// Fades the view's alpha linearly between the given values over 300 ms.
        /// </summary>
        private ValueAnimator CreateAlphaAnimator(float start, float end, View view)
        {
            var animator = ValueAnimator.OfFloat(start, end);
            animator.SetDuration(WriteNfcShadowAnimationDuration);
            animator.SetInterpolator(AnimationUtils.LoadInterpolator(Activity, Android.Resource.Interpolator.Linear));
            animator.Update += (sender, e) =>
            {
                float animatedValue = (float)animator.AnimatedValue;
                view.Alpha = animatedValue;
            };
            return animator;
        }

        #region IOnGlobalLayoutListener implementation

        /// <summary>
        /// Records the panel height once after the first layout, then removes itself so later
        /// layouts do not overwrite it. Below API 16 only the older removal method exists.
        /// </summary>
        void ViewTreeObserver.IOnGlobalLayoutListener.OnGlobalLayout()
        {
            writeNfcRootLayoutHeight = writeNfcRootLayout.Height;

            if (Build.VERSION.SdkInt < BuildVersionCodes.JellyBean)
            {
                writeNfcRootLayout.ViewTreeObserver.RemoveGlobalOnLayoutListener(this);    
            }
            else
            {
                writeNfcRootLayout.ViewTreeObserver.RemoveOnGlobalLayoutListener(this);
            }
        }

        #endregion

        /// <summary>
        /// Returns true only when the fragment has popped itself. Returning false means back was
        /// used to close the panel or to show the unsaved-changes warning.
        /// </summary>
        public override bool OnNavigationBack()
        {          
            bool backIsForcedManually = true;
            if (writeNfcRootLayout.Visibility == ViewStates.Visible)
            {
                HideWriteNfcView();
                backIsForcedManually = false;
            }
            else if (ViewModel.ThereAreUnsavedChanges)
            {
                ShowUnsavedChangesWarning();
                backIsForcedManually = false;
            }
            else
            {
                RemoveCurrentFragmentFromBackstack();
            }

            return backIsForcedManually;
        }
        private void ShowNfcDisabledMessage()
        {
            // The snackbar action opens system settings so NFC can be switched on.
            snackbar = AndroidSystemHelper.CreateSnackbar(configurationCoordinatorLayout, Resource.String.NfcRequired, 
                                Snackbar.LengthLong, Resource.String.snackbar_action_settings, 
                            new Action<View>((v) => AndroidSystemHelper.OpenSettings(Activity)));
            
            snackbar.Show();
        }

        private void ShowNfcUnavailableMessage()
        {
            snackbar = AndroidSystemHelper.CreateSnackbar(configurationCoordinatorLayout, Resource.String.NfcUnavailable, Snackbar.LengthLong);

            snackbar.Show();
        }

        private void ShowNfcPowerSupplyIsPasswordProtected()
        {
            snackbar = AndroidSystemHelper.CreateSnackbar(configurationCoordinatorLayout, Resource.String.PasswordProtectedNotAllowed, Snackbar.LengthLong);

            snackbar.Show();
        }


        private void NotifyWriteFragmentVisibilityChange(bool IsVisible)
        {
            // The child fragment is looked up each time; if it is not attached, the notification
            // is skipped.
            var writeFragment = (ChildFragmentManager.FindFragmentById(Resource.Id.write_nfc_fragment) as WriteNfcFragment);
            if (writeFragment == null)
            {
                return;
            }

            if (IsVisible)
            {
                writeFragment.OnDisplay();
            }
            else
            {
                writeFragment.OnHide();
            }
        }

        /// <summary>
        /// Writing may finish off the UI thread, so closing the panel and showing the toast are
        /// posted to it.
        /// </summary>
        void WriteNfc_CompletedSuccessfully(object sender, System.EventArgs e)
        {
            Activity.RunOnUiThread(() =>
            {
                HideWriteNfcView();
                AndroidSystemHelper.ShowToast(Activity, Resource.String.WriteNfc_CompletedSuccessfully, ToastLength.Short);
            });
        }

        /// <summary>
        /// Picks the file name in order: the current FileName, otherwise a name built from a valid
        /// device mark with invalid characters replaced, otherwise one built from the configuration
        /// description. The serialized configurator is then shared with the extension .psq4.
        /// </summary>
        private void ShareConfiguration()
        {
            IPowerSupplyConfigurator configurator = ViewModel.GetCurrentConfigurator();

            var fileName = ViewModel.FileName;

            if (string.IsNullOrEmpty(fileName))
            {
                if (ViewModel.DeviceMarkIsValid())
                {
                    fileName = FileNameGenerator.GenerateDefaultFileNameFromDeviceMark(ViewModel.AppViewModel.DeviceData.DeviceMark);
                    if (!StringsHelper.IsValidFileName(fileName))
                    {
                        fileName = StringsHelper.ReplaceInvalidCharacters(fileName);
                    }
                }
                else
                {
                    fileName = FileNameGenerator.GenerateDefaultFileNameFromDeviceDescription(ViewModel.ConfigurationDescription);
                }
            }

            // A toast appears when ShareFileWithExternalApp reports failure.
            if (!ExportHelper.ShareFileWithExternalApp(fileName + ".psq4", configurator.Serialize(), Activity))
            {
				AndroidSystemHelper.ShowToast(Activity, Resource.String.dialog_luncher_app_error_message, ToastLength.Short);
            }
        }
		/// <summary>
		/// With force true the fragment pops itself first. The activity is then told to go back,
		/// but only when it implements INavigationCommandsExecutor.
		/// </summary>
		private void NavigateBack(bool force){
            if (force)
            {
                RemoveCurrentFragmentFromBackstack();
            }

            if(Activity is INavigationCommandsExecutor)
			    ((INavigationCommandsExecutor)Activity).Back(force);
        }

        private void ShowUnsavedChangesWarning()
        {
            // Continue navigates back with force true, leaving the unsaved changes behind; letting
            // the snackbar expire keeps the user on the screen.
            snackbar = AndroidSystemHelper.CreateSnackbar(configurationCoordinatorLayout, Resource.String.UnsavedChangedWarning, 
                        Snackbar.LengthLong, Resource.String.Continue, 
                        new Action<View>((v) => NavigateBack(true)));

            snackbar.Show();
        }

        /// <summary>
        /// Lets other code load a different configuration file into this screen.
        /// </summary>
        public void ReloadConfiguration(string configurationFileName)
        {
            ViewModel.ReloadConfiguration(configurationFileName);
        }

		private void ShowInputVoltageAlert()
		{ 
			Android.App.AlertDialog.Builder confirmation_dialog = new Android.App.AlertDialog.Builder(Activity);
			confirmation_dialog.SetTitle(Resource.String.dialog_recommendation_title);
			confirmation_dialog.SetMessage(Resource.String.dialog_input_voltage_ok_fixed_message);	
			// The flag is cleared only by OK; closing the dialog any other way leaves it set, so
			// the alert appears again on the next resume.
			confirmation_dialog.SetPositiveButton(Resource.String.dialog_ok, (senderAlert, args) =>
			{				
				ViewModel.isInputVoltageOkFixed = false;
			});
			confirmation_dialog.Create().Show();				
		}
    }
}
