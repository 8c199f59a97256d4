/*
 * Edits the on and off delays of a ControlInputViewModel and guards leaving the screen with the
 * same restore-or-stay Snackbar flow as the other editing fragments. Both delay fields run their
 * text through CultureHelper, push it into the view model and keep the last pushed text in static
 * fields that OnNavigationBack checks through AreSameValuesStored. Those checks apply only while
 * IsSpecifyDelaysChecked is set. Error-message events and IsModelEditable are wired only between
 * OnResume and OnPause, and the power radio buttons close the keyboard.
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
    [Register("ControlInputFragment")]
    internal class ControlInputFragment : BaseFragment<ControlInputViewModel>
    {
        /// <summary>
        /// Last on-delay text sent to the view model, after CultureHelper processed it. Being
        /// static and written only by the listener, it is shared by all instances and keeps its
        /// value from one instance to the next.
        /// </summary>
        private static String delayOnViewValue = String.Empty;

        /// <summary>
        /// Same role for the off delay.
        /// </summary>
        private static String delayOffViewValue = String.Empty;

        protected override int FragmentId => Resource.Layout.ControlInputFragment;

        protected override int TitleId => Resource.String.ControlInput;

        /// <summary>
        /// Typed alias for ViewModel; both names refer to the same object.
        /// </summary>
        public ControlInputViewModel ControlInputViewModel => this.ViewModel;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);
            this.HasOptionsMenu = true;

            this.BaseViewModel = this.ViewModel;
            // Reset on each view creation so a flag left in the view model does not by itself hold
            // back navigation.
            this.ControlInputViewModel.ErrorExists = false;

            AddInputListeners(view);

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
        /// Returns false, keeping the user here, when an error is flagged or a delay stored in the
        /// view model differs from the text last sent; the Snackbar's OK action then restores and
        /// navigates back itself.
        /// </summary>
        public override Boolean OnNavigationBack()
        {
            Boolean allowBack = true;

            if ((this.ControlInputViewModel.ErrorExists == true) || (!AreSameValuesStored()))
            {
                Snackbar.Make(this.View, Resource.String.CharacteristicRestoreAlertMessage, Snackbar.LengthLong)
                        .SetAction(Resource.String.SnackbarActionOk, (v) => { this.RestoreInitialParameterAndQuitFragment(); })
                        .Show();
                allowBack = false;
            }
            return allowBack;
        }

        /// <summary>
        /// An ArgumentException from restoring is shown in a Toast and passed to Back as its flag;
        /// navigation still happens if the activity implements INavigationCommandsExecutor.
        /// </summary>
        private void RestoreInitialParameterAndQuitFragment()
        {
            Boolean exceptionOccurred = false;
            try
            {
                this.ControlInputViewModel.RestoreInitialParameters();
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
        /// RaiseAllPropertiesChanged runs after editing is enabled so bound views refresh with the
        /// current values before base.OnResume.
        /// </summary>
        public override void OnResume()
        {
            this.ViewModel.DelayOffErrorMessageChanged += this.fragment_DelayOffErrorMessageChanged;
            this.ViewModel.DelayOnErrorMessageChanged += this.fragment_DelayOnErrorMessageChanged;
            this.ViewModel.IsModelEditable = true;
            this.ViewModel.RaiseAllPropertiesChanged();
            base.OnResume();
        }

        public override void OnPause()
        {
            this.ViewModel.DelayOffErrorMessageChanged -= this.fragment_DelayOffErrorMessageChanged;
            this.ViewModel.DelayOnErrorMessageChanged -= this.fragment_DelayOnErrorMessageChanged;
            this.ViewModel.IsModelEditable = false;
            base.OnPause();
        }

        #endregion

        #region Private events

        /// <summary>
        /// Resetting the layout's error state before assigning the message applies it from a
        /// cleared state; an empty message leaves it hidden.
        /// </summary>
        private void fragment_DelayOnErrorMessageChanged(object sender, EventArgs e)
        {
            TextInputLayout errorLabelView = this.View.FindViewById<TextInputLayout>(Resource.Id.controlInputFragment_textInputLayoutOnDelays);
            errorLabelView.ErrorEnabled = false;
            errorLabelView.Error = String.Empty;
            errorLabelView.Error = this.ViewModel.DelayOnErrorMessage;
        }

        private void fragment_DelayOffErrorMessageChanged(object sender, EventArgs e)
        {
            TextInputLayout errorLabelView = this.View.FindViewById<TextInputLayout>(Resource.Id.controlInputFragment_textInputLayoutOffDelays);
            errorLabelView.ErrorEnabled = false;
            errorLabelView.Error = String.Empty;
            errorLabelView.Error = this.ViewModel.DelayOffErrorMessage;
        }

        #endregion

        #region UI

        private void AddInputListeners(View view)
        {
            EditText delayOnEditText = view.FindViewById<EditText>(Resource.Id.controlInputFragment_valueOnDelays);
            delayOnEditText.AfterTextChanged += (sender, args) =>
            {
                // The comparison skips text already sent, which also ends the recursion started
                // when the handler assigns Text: the re-raised event sees text equal to
                // delayOnViewValue.
                if (delayOnViewValue != args.Editable.ToString())
                {
                    // This method call MUST stay BEFORE setting Text...ugly
                    int currentSelectionPosition = delayOnEditText.SelectionEnd;

                    String textValue = CultureHelper.EnforceCurrentCultureSeparator(args.Editable.ToString());
                    delayOnViewValue = textValue;
                    this.ViewModel.OnDelays = textValue;

                    if (textValue != args.Editable.ToString())
                    {
                        delayOnEditText.Text = textValue;
                    }

                    // Caret goes to the end of the view model's value when the setter kept
                    // something different and no error is flagged, otherwise back to the captured
                    // position.
                    if ((this.ViewModel.OnDelays != textValue) && (!this.ViewModel.ErrorExists))
                    {
                        delayOnEditText.SetSelection(this.ViewModel.OnDelays.Length);
                    }
                    else
                    {
                        // This method call MUST stay AFTER setting Text...ugly
                        delayOnEditText.SetSelection(currentSelectionPosition);
                    }
                }
            };

            // Same flow as the on-delay listener, for OffDelays.
            EditText delayOffEditText = view.FindViewById<EditText>(Resource.Id.controlInputFragment_valueOffDelays);
            delayOffEditText.AfterTextChanged += (sender, args) =>
            {
                if (delayOffViewValue != args.Editable.ToString())
                {
                    // This method call MUST stay BEFORE setting Text...ugly
                    int currentSelectionPosition = delayOffEditText.SelectionEnd;

                    String textValue = CultureHelper.EnforceCurrentCultureSeparator(args.Editable.ToString());
                    delayOffViewValue = textValue;
                    this.ViewModel.OffDelays = textValue;

                    if (textValue != args.Editable.ToString())
                    {
                        delayOffEditText.Text = textValue;
                    }

                    if ((this.ViewModel.OffDelays != textValue) && (!this.ViewModel.ErrorExists))
                    {
                        delayOffEditText.SetSelection(this.ViewModel.OffDelays.Length);
                    }
                    else
                    {
                        // This method call MUST stay AFTER setting Text...ugly
                        delayOffEditText.SetSelection(currentSelectionPosition);
                    }
                }
            };

            // Choosing either power option closes the soft keyboard.
            RadioButton on = view.FindViewById<RadioButton>(Resource.Id.powerSwitchOn);
            on.Click += (sender, args) =>
            {
                AndroidSystemHelper.HideKeyboard(this.Activity);
            };

            RadioButton off = view.FindViewById<RadioButton>(Resource.Id.powerSwitchOff);
            off.Click += (sender, args) =>
            {
                AndroidSystemHelper.HideKeyboard(this.Activity);
            };
        }

        /// <summary>
        /// With IsSpecifyDelaysChecked cleared nothing is compared and the result is true, so only
        /// ErrorExists can block back.
        /// </summary>
        private Boolean AreSameValuesStored()
        {
            Boolean areSame = true;

            if (this.ControlInputViewModel.IsSpecifyDelaysChecked)
            {
                areSame = (delayOnViewValue == this.ViewModel.OnDelays) &&
                          (delayOffViewValue == this.ViewModel.OffDelays);
            }

            return areSame;
        }

        #endregion
    }
}
