/*
 * Edits the trigger time, trigger current, limitation type and fuse mode held by a
 * CharacteristicViewModel, and guards leaving the screen. Text listeners push each edit into the
 * view model and keep the last pushed text in two static fields. OnNavigationBack compares those
 * copies with the view model; on a mismatch or a flagged error it blocks back and offers a
 * Snackbar action that restores the initial parameters and then navigates back. View-model events
 * and IsModelEditable are hooked up only between OnResume and OnPause.
 */
using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Support.Design.Widget;

namespace Quint4ConfiguratorAppNative.Droid.Fragments
{
    using Fragments.Interfaces;
    using MvvmCross.Platforms.Android.Binding.Views;
    using MvvmCross.Platforms.Android.Presenters.Attributes;
    using Quint4ConfiguratorAppNative.Droid.Utils;
    using Quint4ConfiguratorAppNativeCore.ViewModels;

    [MvxFragmentPresentationAttribute(typeof(MainViewModel), Resource.Id.content_frame, true)]
    [Register("CharacteristicFragment")]
    public class CharacteristicFragment : BaseFragment<CharacteristicViewModel>
    {
        /// <summary>
        /// Last trigger-time text the listener sent to the view model, after CultureHelper
        /// processed it, or the model value copied in by InitHiddenViewValues. Being static, it is
        /// shared by every instance of this fragment. It stops the listener from acting on its own
        /// Text assignment and is what AreSameValuesStored checks.
        /// </summary>
        private static string triggerTimeViewValue = String.Empty;

        /// <summary>
        /// Same role for the trigger current, but it holds the raw typed text because that listener
        /// does no culture processing.
        /// </summary>
        private static string triggerCurrentViewValue = String.Empty;

        protected override int FragmentId => Resource.Layout.CharacteristicFragment;
        protected override int TitleId    => Resource.String.TitleCharacteristic;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);
            this.HasOptionsMenu = true;
            this.ViewModel.ErrorExists = false;

            AddInputListeners(view);
            AddHideKeyboardListeners(view);

            this.BaseViewModel = this.ViewModel;
            // Runs after the listeners are attached, so AreSameValuesStored starts out true and
            // text kept in the static fields by an earlier instance is replaced.
            InitHiddenViewValues();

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
        /// Returning false vetoes the back navigation, and the Snackbar's OK action then restores
        /// and navigates itself. Back is held when the view model flags an error or, in fuse mode,
        /// when a stored trigger value differs from the text last sent: if "5,5" was sent and the
        /// setter kept "5", the strings differ.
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

        /// <summary>
        /// Navigation back happens even when restoring fails: an ArgumentException is shown in a
        /// Toast and passed to Back as its flag. Any other exception leaves before navigating, and
        /// an activity without INavigationCommandsExecutor gets no navigation at all.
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

        #region Within-App Transition Delegation

        /// <summary>
        /// Handlers attach here and detach in OnPause, so the view model calls into this fragment
        /// only while it is resumed. The spinner is then re-selected from LimitationTypeSelected.
        /// </summary>
        public override void OnResume()
        {
            this.ViewModel.DisplayInfoMessage += this.DisplayVoltageCurrentInfoMessage;
            this.ViewModel.TriggerTimeErrorMessageChanged += this.fragment_TriggerTimeErrorMessageChanged;
            this.ViewModel.TriggerCurrentErrorMessageChanged += this.fragment_TriggerCurrentErrorMessageChanged;
            base.OnResume();

            this.ViewModel.IsModelEditable = true;
            this.InitSpinnerSelectedItem(this.ViewModel.LimitationTypeSelected);
        }

        public override void OnPause()
        {
            this.ViewModel.DisplayInfoMessage -= this.DisplayVoltageCurrentInfoMessage;
            this.ViewModel.TriggerTimeErrorMessageChanged -= this.fragment_TriggerTimeErrorMessageChanged;
            this.ViewModel.TriggerCurrentErrorMessageChanged -= this.fragment_TriggerCurrentErrorMessageChanged;

            this.ViewModel.IsModelEditable = false;
            base.OnPause();
        }

        #endregion

        #region Private events

        private void DisplayVoltageCurrentInfoMessage(object sender, EventArgs e)
        {
            Toast toast = Toast.MakeText(this.Context, GetString(Resource.String.CharacteristicInfo_VoltageCurrentMessage), ToastLength.Long);
            toast.Show();
        }

        /// <summary>
        /// Clearing ErrorEnabled and Error first resets the layout's error state before the new
        /// message is applied; an empty or null message leaves the error hidden.
        /// </summary>
        private void fragment_TriggerTimeErrorMessageChanged(object sender, EventArgs e)
        {
            TextInputLayout errorLabelView = this.View.FindViewById<TextInputLayout>(Resource.Id.characteristicFragment_textInputLayoutTriggerTime);
            errorLabelView.ErrorEnabled = false;
            errorLabelView.Error = String.Empty;
            errorLabelView.Error = this.ViewModel.TriggerTimeErrorMessage;
        }

        private void fragment_TriggerCurrentErrorMessageChanged(object sender, EventArgs e)
        {
            TextInputLayout errorLabelView = this.View.FindViewById<TextInputLayout>(Resource.Id.characteristicFragment_textInputLayoutTriggerCurrent);
            errorLabelView.ErrorEnabled = false;
            errorLabelView.Error = String.Empty;
            errorLabelView.Error = this.ViewModel.TriggerCurrentErrorMessage;
        }

        #endregion

        #region UI

        private void AddInputListeners(View view)
        {
            EditText triggerTimeEditText = view.FindViewById<EditText>(Resource.Id.characteristicFragment_valueTriggerTime);
            triggerTimeEditText.AfterTextChanged += (sender, args) =>
            {
                // Acts only in fuse mode and only on text not yet sent. This comparison also ends
                // recursion: assigning Text below raises AfterTextChanged again, but by then the
                // editable equals triggerTimeViewValue.
                if ((this.ViewModel.FusemodeEnabled == true) && (triggerTimeViewValue != args.Editable.ToString()))
                {
                    // This method call MUST stay BEFORE setting Text...ugly
                    int currentSelectionPosition = triggerTimeEditText.SelectionEnd;

                    // The helper's result, not the raw text, is what gets stored, sent and, when
                    // different, written back into the field.
                    String textValue = CultureHelper.EnforceCurrentCultureSeparator(args.Editable.ToString());
                    triggerTimeViewValue = textValue;
                    this.ViewModel.TriggerTime = textValue;

                    if (textValue != args.Editable.ToString())
                    {
                        triggerTimeEditText.Text = textValue;
                    }

                    // If the view model kept a value different from the one sent and reports no
                    // error, the caret goes to that value's length; otherwise it returns to the
                    // captured spot. Example: "12.5" stored as "12" puts the caret at 2.
                    if ((this.ViewModel.TriggerTime != textValue) && (!this.ViewModel.ErrorExists))
                    {
                        triggerTimeEditText.SetSelection(this.ViewModel.TriggerTime.Length);
                    }
                    else
                    {
                        // This method call MUST stay AFTER setting Text...ugly
                        triggerTimeEditText.SetSelection(currentSelectionPosition);
                    }
                }
            };

            // No culture processing and no Text rewrite here; the listener records the text, sends
            // it and puts the caret back.
            EditText triggerCurrentEditText = view.FindViewById<EditText>(Resource.Id.characteristicFragment_valueTriggerCurrent);
            triggerCurrentEditText.AfterTextChanged += (sender, args) =>
            {
                if (this.ViewModel.FusemodeEnabled == true)
                {
                    String textValue = args.Editable.ToString();
                    if (triggerCurrentViewValue != textValue)
                    {
                        int currentSelectionPosition = triggerCurrentEditText.SelectionEnd;
                        triggerCurrentViewValue = textValue;
                        this.ViewModel.TriggerCurrent = textValue;
                        triggerCurrentEditText.SetSelection(currentSelectionPosition);
                    }
                }
            };
        }

        private void AddHideKeyboardListeners(View view)
        {
            MvxSpinner spinner = view.FindViewById<MvxSpinner>(Resource.Id.selectLimitationTypeSpinner);
            spinner.ItemSelected += (sender, args) =>
            {
                AndroidSystemHelper.HideKeyboard(this.Activity);
            };

            Switch fusemodeSwitch = view.FindViewById<Switch>(Resource.Id.fusemodeSwitch);
            fusemodeSwitch.Click += (sender, args) =>
            {
                AndroidSystemHelper.HideKeyboard(this.Activity);
            };
        }

        /// <summary>
        /// Outside fuse mode nothing is compared and the result is true, so only ErrorExists can
        /// block back navigation.
        /// </summary>
        private Boolean AreSameValuesStored()
        {
            Boolean areEqual = true;

            if (this.ViewModel.FusemodeEnabled == true)
            {
                areEqual = (triggerTimeViewValue == this.ViewModel.TriggerTime) &&
                           (triggerCurrentViewValue == this.ViewModel.TriggerCurrent);
            }

            return areEqual;
        }

        private void InitHiddenViewValues()
        {
            triggerTimeViewValue = this.ViewModel.TriggerTime;
            triggerCurrentViewValue = this.ViewModel.TriggerCurrent;
        }

        /// <summary>
        /// IndexOf gives -1 when selectedValue is not in LimitationTypeList, so the list must
        /// contain it for a real item to be selected.
        /// </summary>
        private void InitSpinnerSelectedItem(String selectedValue)
        {
            MvxSpinner spinner = this.View.FindViewById<MvxSpinner>(Resource.Id.selectLimitationTypeSpinner);
            spinner.SetSelection(this.ViewModel.LimitationTypeList.IndexOf(selectedValue));
            this.ViewModel.RaiseAllPropertiesChanged(); //raiseaAllProperties to avoid currently selected value loss for better UX
        }

        #endregion
    }
}
