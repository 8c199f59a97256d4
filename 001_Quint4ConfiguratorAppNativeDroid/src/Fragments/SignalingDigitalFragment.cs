/*
 * Edits two digital signaling conditions, each made of a spinner that picks the condition and a
 * text field for its value. Spinner choices and typed text are pushed into
 * SignalingDigitalViewModel. The fragment keeps the last pushed text and positions in fields,
 * which serve to ignore repeated events and to let AreSameValuesStored compare the screen with the
 * view model. Error messages come back through view-model events that are subscribed only between
 * OnResume and OnPause, the same period in which IsModelEditable is true.
 * DigitalSignalingActionModeCallbackTextView decides whether the text-selection menu may open.
 */
namespace Quint4ConfiguratorAppNative.Droid.Fragments
{
    using System;
    using Android.Content;
    using Android.OS;
    using Android.Support.Design.Widget;
    using Android.Text;
    using Android.Views;
    using Android.Widget;
    using MvvmCross.Droid.Support.V4;
    using MvvmCross.Platforms.Android.Binding.Views;
    using MvvmCross.Platforms.Android.Views;
    using Quint4ConfiguratorAppNative.Droid.Utils;
    using Quint4ConfiguratorAppNativeCore.ViewModels;
    using Quint4ConfiguratorAppNativeCore.Utils;
    using Quint4ConfiguratorPcl.ViewModel;

    public class SignalingDigitalFragment : BaseFragment<SignalingDigitalViewModel>
    {
        /// <summary>
        /// Last text seen or pushed for each field. AfterTextChanged ignores text equal to these,
        /// including the event raised when the handler rewrites Text itself.
        /// </summary>
        private string digitalFirstViewValue;
        private string digitalSecondViewValue;

        /// <summary>
        /// Last spinner positions forwarded to the view model. They start at 0, so a first
        /// selection at position 0 is not forwarded.
        /// </summary>
        private int conditionFirstViewValue;
        private int conditionSecondViewValue;

        public override string UniqueImmutableCacheTag => nameof(SignalingDigitalFragment);

        protected override int FragmentId => Resource.Layout.fragment_signaling_digital;

        protected override int TitleId => Resource.String.MenuItemConfigurationPowerSupply;

        public SignalingDigitalViewModel SignalDigitalViewModel => this.ViewModel;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this.EnsureBindingContextIsSet(inflater);
            var view = this.BindingInflate(Resource.Layout.fragment_signaling_digital, null);

            // Clears any error flag left from an earlier view, because the cursor handling below
            // reads ErrorExists.
            this.ViewModel.ErrorExists = false;

            this.AddInputListeners(view);
            this.AddHideKeyboardListeners(view);
            // Seeds the snapshots from the view model, so the bound initial text is not treated as
            // an edit and AreSameValuesStored starts true for the text parts.
            this.digitalFirstViewValue = this.ViewModel.ValueFirst;
            this.digitalSecondViewValue = this.ViewModel.ValueSecond;

            return view;
        }

        private void DisplayVoltageCurrentInfoMessage(object sender, EventArgs e)
        {
            Toast.MakeText(this.Context, this.GetString(Resource.String.Notice_AtLeastOneCannotBeSelected), ToastLength.Long).Show();
        }

        public override void OnResume()
        {
            this.ViewModel.DigitalFirstValueErrorMessageChanged += this.Fragment_DigitalFirstValueErrorMessageChanged;
            this.ViewModel.DigitalSecondValueErrorMessageChanged += this.Fragment_DigitalSecondValueErrorMessageChanged;

            // Subscribed on resume and removed on pause, so a paused fragment neither shows toasts
            // nor keeps the model editable.
            this.SignalDigitalViewModel.DisplayInfoMessage += this.DisplayVoltageCurrentInfoMessage;
            this.SignalDigitalViewModel.IsModelEditable = true;

            base.OnResume();
        }

        public override void OnPause()
        {
            this.ViewModel.DigitalFirstValueErrorMessageChanged -= this.Fragment_DigitalFirstValueErrorMessageChanged;
            this.ViewModel.DigitalSecondValueErrorMessageChanged -= this.Fragment_DigitalSecondValueErrorMessageChanged;

            this.SignalDigitalViewModel.DisplayInfoMessage -= this.DisplayVoltageCurrentInfoMessage;
            this.SignalDigitalViewModel.IsModelEditable = false;

            base.OnPause();
        }

        private void Fragment_DigitalFirstValueErrorMessageChanged(object sender, EventArgs e)
        {
            // Turning the error off and emptying it first, then assigning the view model's
            // message, shows the current message freshly; an empty message leaves no error shown.
            TextInputLayout textInputEditText = this.View.FindViewById<TextInputLayout>(Resource.Id.EditText_Digital_First);
            textInputEditText.ErrorEnabled = false;
            textInputEditText.Error = string.Empty;

            textInputEditText.Error = this.ViewModel.DigitalFirstValueErrorMessage;
        }

        private void Fragment_DigitalSecondValueErrorMessageChanged(object sender, EventArgs e)
        {
            TextInputLayout textInputEditText = this.View.FindViewById<TextInputLayout>(Resource.Id.EditText_Digital_Second);

            textInputEditText.ErrorEnabled = false;
            textInputEditText.Error = string.Empty;

            textInputEditText.Error = this.ViewModel.DigitalSecondValueErrorMessage;
        }

        private void AddInputListeners(View view)
        {
            EditText digitalFirstEditText = view.FindViewById<EditText>(Resource.Id.editText_DigitalFirst);

            digitalFirstEditText.AfterTextChanged += (sender, args) =>
            {
                // Nothing is pushed when the text equals the snapshot or when no condition is
                // selected, since the value's format depends on the condition.
                if (this.digitalFirstViewValue != args.Editable.ToString() && this.ViewModel.SelectedFirst != null)
                {
                    string numVal;
                    // The cursor is taken before Text may be rewritten below, because setting Text
                    // moves it.
                    var cursorIndex = digitalFirstEditText.SelectionEnd;

                    // Only Time conditions pass through EnforceCurrentCultureSeparator; other
                    // conditions keep the text exactly as typed.
                    if (this.ViewModel.SelectedFirst.OutSelect == SignalisationViewModel.OutSelValue.Time)
                    {
                        numVal = args.Editable.ToString().EnforceCurrentCultureSeparator(true);
                    }
                    else
                    {
                        numVal = args.Editable.ToString();
                    }

                    // The snapshot is updated before Text is rewritten, so the AfterTextChanged
                    // raised by that rewrite matches it and returns early.
                    this.digitalFirstViewValue = numVal;
                    this.ViewModel.ValueFirst = numVal;

                    if (this.ViewModel.SelectedFirst.OutSelect == SignalisationViewModel.OutSelValue.Time &&
                        args.Editable.ToString() != numVal)
                    {
                        digitalFirstEditText.Text = numVal;
                    }

                    // If the view model stored a value other than the one pushed and reports no
                    // error, the cursor goes to the end of the stored value. Otherwise the saved
                    // cursor is restored, clamped to the text: a saved cursor of 5 in text now 3
                    // long ends at 3.
                    if (this.ViewModel.ValueFirst != numVal && !this.ViewModel.ErrorExists)
                    {
                        digitalFirstEditText.SetSelection(this.ViewModel.ValueFirst.Length);
                    }
                    else
                    {
                        if (digitalFirstEditText.Text.Length >= cursorIndex)
                        {
                            digitalFirstEditText.SetSelection(cursorIndex);
                        }
                        else
                        {
                            digitalFirstEditText.SetSelection(digitalFirstEditText.Text.Length);
                        }
                    }
                }
            };

            // The callback asks ValueFirstEnabled each time the menu would open, so the menu
            // follows the current state rather than the state at setup.
            digitalFirstEditText.CustomSelectionActionModeCallback = new DigitalSignalingActionModeCallbackTextView(() => this.ViewModel.ValueFirstEnabled);

            EditText digitalSecondEditText = view.FindViewById<EditText>(Resource.Id.editText_DigitalSecond);

            digitalSecondEditText.AfterTextChanged += (sender, args) =>
            {
                // Same flow as the first field, using the second condition, value and snapshot.
                if (this.digitalSecondViewValue != args.Editable.ToString() && this.ViewModel.SelectedSecond != null)
                {
                    string numVal;
                    var cursorIndex = digitalSecondEditText.SelectionEnd;

                    if (this.ViewModel.SelectedSecond.OutSelect == SignalisationViewModel.OutSelValue.Time)
                    {
                        numVal = args.Editable.ToString().EnforceCurrentCultureSeparator(true);
                    }
                    else
                    {
                        numVal = args.Editable.ToString();
                    }

                    this.digitalSecondViewValue = numVal;
                    this.ViewModel.ValueSecond = numVal;

                    if (this.ViewModel.SelectedSecond.OutSelect == SignalisationViewModel.OutSelValue.Time &&
                        args.Editable.ToString() != numVal)
                    {
                        digitalSecondEditText.Text = numVal;
                    }

                    if (this.ViewModel.ValueSecond != numVal && !this.ViewModel.ErrorExists)
                    {
                        digitalSecondEditText.SetSelection(this.ViewModel.ValueSecond.Length);
                    }
                    else
                    {
                        if (digitalSecondEditText.Text.Length >= cursorIndex)
                        {
                            digitalSecondEditText.SetSelection(cursorIndex);
                        }
                        else
                        {
                            digitalSecondEditText.SetSelection(digitalSecondEditText.Text.Length);
                        }
                    }
                }
            };

            digitalSecondEditText.CustomSelectionActionModeCallback = new DigitalSignalingActionModeCallbackTextView(() => this.ViewModel.ValueSecondEnabled);

            var spinnerDigitalFirst = view.FindViewById<MvxSpinner>(Resource.Id.ComboBox_Digital_First);
            spinnerDigitalFirst.ItemSelected += (sender, args) =>
            {
                // Time conditions accept decimal digits, and all other conditions accept whole
                // numbers only.
                if(this.ViewModel.ItemsConditionsFirst[args.Position].OutSelect == SignalisationViewModel.OutSelValue.Time)
                {
                    digitalFirstEditText.InputType = InputTypes.NumberFlagDecimal | InputTypes.ClassNumber;
                }
                else
                {
                    digitalFirstEditText.InputType = InputTypes.ClassNumber;
                }

                var position = args.Position;
                // The view model is updated only when the position differs from the last one
                // forwarded, so repeated selection events do not reassign the same condition.
                if (this.conditionFirstViewValue != position)
                {
                    this.conditionFirstViewValue = position;
                    this.ViewModel.SelectedFirst = this.ViewModel.ItemsConditionsFirst[args.Position];
                }
            };

            var spinnerDigitalSecond = view.FindViewById<MvxSpinner>(Resource.Id.ComboBox_Digital_Second);
            spinnerDigitalSecond.ItemSelected += (sender, args) =>
            {
                // Same input-type and forwarding rule as the first spinner, applied to the second
                // condition list.
                if (this.ViewModel.ItemsConditionsSecond[args.Position].OutSelect == SignalisationViewModel.OutSelValue.Time)
                {
                    digitalSecondEditText.InputType = InputTypes.NumberFlagDecimal | InputTypes.ClassNumber;
                }
                else
                {
                    digitalSecondEditText.InputType = InputTypes.ClassNumber;
                }

                var position = args.Position;
                if (this.conditionSecondViewValue != position)
                {
                    this.conditionSecondViewValue = position;
                    this.ViewModel.SelectedSecond = this.ViewModel.ItemsConditionsSecond[args.Position];
                }
            };
        }

        private void AddHideKeyboardListeners(View view)
        {
            var spinnerDigitalFirst = view.FindViewById<MvxSpinner>(Resource.Id.ComboBox_Digital_First);

            // A second ItemSelected handler on the same spinner, so both this one and the one from
            // AddInputListeners run on each selection.
            spinnerDigitalFirst.ItemSelected += (sender, args) => this.HideSoftKeyboard();

            var spinnerDigitalSecond = view.FindViewById<MvxSpinner>(Resource.Id.ComboBox_Digital_Second);

            spinnerDigitalSecond.ItemSelected += (sender, args) => this.HideSoftKeyboard();
        }

        private void HideSoftKeyboard()
        {
            this.Activity.HideKeyboard();
        }

        /// <summary>
        /// True when the screen matches the view model. Each text snapshot must equal the view
        /// model's value, with null counting as empty, and each selected condition must be the item
        /// at the last forwarded position. The first condition also passes when none is selected.
        /// Example: the user types 12, the view model stores 12 and the spinner has not moved, so
        /// the result is true.
        /// </summary>
        public bool AreSameValuesStored()
        {
            bool isSame = false;

            isSame = (this.digitalFirstViewValue ?? string.Empty) ==
                     (this.ViewModel.ValueFirst ?? string.Empty);
            isSame &= this.ViewModel.SelectedFirst == null || this.ViewModel.ItemsConditionsFirst[this.conditionFirstViewValue] == this.ViewModel.SelectedFirst;

            // The second pair is compared only when IsAddPossible is false; otherwise the second
            // field has no effect on the result.
            if (!this.ViewModel.IsAddPossible)
            {
                isSame &= this.ViewModel.ItemsConditionsSecond[this.conditionSecondViewValue] == this.ViewModel.SelectedSecond;
                isSame &= (this.digitalSecondViewValue ?? string.Empty) ==
                          (this.ViewModel.ValueSecond ?? string.Empty);
            }

            return isSame;
        }
    }

    /// <summary>
    /// Text-selection callback that allows or cancels the contextual menu through a flag read when
    /// the menu opens.
    /// </summary>
    internal class DigitalSignalingActionModeCallbackTextView : Java.Lang.Object, ActionMode.ICallback
    {
        private readonly SignalingDigitalViewModel viewModel;
        private readonly Func<bool> isContextualMenuEnabled;

        public DigitalSignalingActionModeCallbackTextView(Func<bool> isContextualMenuEnabled)
        {
            this.isContextualMenuEnabled = isContextualMenuEnabled;
        }

        public bool OnActionItemClicked(ActionMode mode, IMenuItem item)
        {
            // No action items are handled here.
            return false;
        }

        public bool OnCreateActionMode(ActionMode mode, IMenu menu)
        {
            // Returning false cancels the action mode, so no copy or paste menu appears while the
            // value is disabled.
            return this.isContextualMenuEnabled();
        }

        public void OnDestroyActionMode(ActionMode mode)
        {
        }

        public bool OnPrepareActionMode(ActionMode mode, IMenu menu)
        {
            // False tells Android that the menu was not changed.
            return false;
        }
    }
}
