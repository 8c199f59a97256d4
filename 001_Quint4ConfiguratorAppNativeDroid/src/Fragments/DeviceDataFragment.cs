/*
 * Edits the device marking of a DeviceDataViewModel. A text listener sends every change to
 * DeviceMark and remembers the sent text in an instance field. OnNavigationBack blocks leaving
 * when that text and DeviceMark differ or an error is flagged, offering a Snackbar action to
 * restore the initial parameters and go back. The marking error message is refreshed only while
 * the fragment is resumed.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.Design.Widget;

namespace Quint4ConfiguratorAppNative.Droid.Fragments
{
    using Fragments.Interfaces;
    using MvvmCross.Platforms.Android.Presenters.Attributes;
    using Quint4ConfiguratorAppNativeCore.ViewModels;

    [MvxFragmentPresentationAttribute(typeof(MainViewModel), Resource.Id.content_frame, true)]
    [Register("DeviceDataFragment")]
    public class DeviceDataFragment : BaseFragment<DeviceDataViewModel>
    {
        /// <summary>
        /// Instance field that starts null and is set only by the text listener. Until the listener
        /// has run, AreSameValuesStored is true only if DeviceMark is also null; for example, an
        /// untouched field with DeviceMark "A1" would hold back navigation.
        /// </summary>
        private String deviceMarkViewValue;

        protected override int FragmentId => Resource.Layout.DeviceDataFragment;

        protected override int TitleId => Resource.String.DeviceData;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this.HasOptionsMenu = true;

            // Here BaseViewModel is assigned before base.OnCreateView runs, and ErrorExists is
            // cleared after the listener is attached.
            this.BaseViewModel = this.ViewModel;
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            AddInputListeners(view);
            this.ViewModel.ErrorExists = false;

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            if (this.DrawerToggle != null)
            {
                this.DrawerToggle.DrawerIndicatorEnabled = false;
            }
            base.OnViewCreated(view, savedInstanceState);
        }

        #region NavigationBack Delegation

        /// <summary>
        /// Single-field version of the back guard: an error flag or a DeviceMark differing from the
        /// sent text keeps the user here until the Snackbar action is taken.
        /// </summary>
        public override Boolean OnNavigationBack()
        {
            Boolean allowBack = true;
            if ((this.ViewModel.ErrorExists == true) || (!AreSameValuesStored()))
            {
                Snackbar.Make(this.View, Resource.String.CharacteristicRestoreAlertMessage, Snackbar.LengthLong)
                        .SetAction(Resource.String.SnackbarActionOk, (v) => { this.RestoreInitialParameterAndQuitFragment(); })
                        .Show();
                allowBack = false;
            }

            return allowBack;
        }

        #endregion

        #region Within-App Transition Delegation

        /// <summary>
        /// The handler attaches here and detaches in OnPause; RaiseAllPropertiesChanged refreshes
        /// bound views before base.OnResume.
        /// </summary>
        public override void OnResume()
        {
            this.ViewModel.DeviceMarkingErrorMessageChanged += this.fragment_DeviceMarkingErrorMessageChanged;
            this.ViewModel.IsModelEditable = true;
            this.ViewModel.RaiseAllPropertiesChanged();
            base.OnResume();
        }

        public override void OnPause()
        {
            this.ViewModel.DeviceMarkingErrorMessageChanged -= this.fragment_DeviceMarkingErrorMessageChanged;
            this.ViewModel.IsModelEditable = false;
            base.OnPause();
        }

        #endregion

        #region Private events

        /// <summary>
        /// Resets the layout's error state, then applies the view model's current message.
        /// </summary>
        private void fragment_DeviceMarkingErrorMessageChanged(object sender, EventArgs e)
        {
            TextInputLayout errorLabelView = this.View.FindViewById<TextInputLayout>(Resource.Id.deviceDataFragment_textInputLayoutDeviceMarking);
            errorLabelView.ErrorEnabled = false;
            errorLabelView.Error = String.Empty;
            errorLabelView.Error = this.ViewModel.DeviceMarkingErrorMessage;
        }

        /// <summary>
        /// Navigation back happens even after an ArgumentException, which is reported in a Toast
        /// and passed to Back as its flag.
        /// </summary>
        private void RestoreInitialParameterAndQuitFragment()
        {
            Boolean exceptionOccurred = false;
            try
            {
                this.ViewModel.RestoreInitialParameters();
            }
            catch (ArgumentException)
            {
                exceptionOccurred = true;
                Toast.MakeText(this.Activity, GetString(Resource.String.AddConfigurationModelAlertMessage), ToastLength.Short).Show();
            }

            if (this.Activity is INavigationCommandsExecutor navigationCommandsExecutor)
            {
                navigationCommandsExecutor.Back(exceptionOccurred);
            }
        }

        #endregion

        #region UI

        private void AddInputListeners(View view)
        {
            EditText deviceMarkingEditText = view.FindViewById<EditText>(Resource.Id.deviceDataFragment_valueDeviceMarking);
            deviceMarkingEditText.AfterTextChanged += (sender, args) =>
            {
                String textValue = args.Editable.ToString();
                // Acting only on changed text skips a repeat of the value already sent; the raw
                // text goes to DeviceMark and the caret returns to its captured position.
                if (deviceMarkViewValue != textValue)
                {
                    int currentSelectionPosition = deviceMarkingEditText.SelectionEnd;
                    deviceMarkViewValue = textValue;
                    this.ViewModel.DeviceMark = textValue;
                    deviceMarkingEditText.SetSelection(currentSelectionPosition);
                 }
             };
        }

        private Boolean AreSameValuesStored()
        {
            return deviceMarkViewValue == this.ViewModel.DeviceMark;
        }

        #endregion
    }
}
