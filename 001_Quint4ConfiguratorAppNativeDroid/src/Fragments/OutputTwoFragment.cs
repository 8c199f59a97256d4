/*
 * Shows the second output's settings: an analog range entered as start and end text, and digital
 * signaling through a child SignalingDigitalFragment. OnCreateView wires the text listeners and
 * makes spinner choices hide the keyboard. OnResume and OnPause subscribe to the view model's
 * error events and switch IsModelEditable, so error messages reach the input layouts only while
 * the page is resumed. The two string fields cache the last normalised text each field sent to the
 * view model. That cache stops repeated AfterTextChanged work and lets AreSameValuesStored compare
 * it with what the view model kept.
 */
using System;
using Android.App;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Quint4ConfiguratorAppNative.Droid.Fragments.UIComponents;
using Quint4ConfiguratorAppNative.Droid.Utils;

using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;
using MvvmCross.Binding.BindingContext;

using Quint4ConfiguratorAppNativeCore.ViewModels;
using MvvmCross.Platforms.Android.Binding.Views;

namespace Quint4ConfiguratorAppNative.Droid.Fragments
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, AddToBackStack = false, PopBackStack = MvxPopBackStack.Single)]
	[Register("OutputTwoFragment")]
    public class OutputTwoFragment : BaseFragment<OutputTwoViewModel>
    {
		SignalingDigitalFragment digitalFragment;
		/// <summary>
		/// Last normalised start text sent to the view model; null until the first edit.
		/// </summary>
		String out2AnalogStartViewValue;

        String out2AnalogEndViewValue;

        public override String UniqueImmutableCacheTag => "OutputTwoFragment";

        protected override int FragmentId => Resource.Layout.FragmentOutputTwo;

        protected override int TitleId => Resource.String.OutputTwoTitle;

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this.EnsureBindingContextIsSet(inflater);
            var view = this.BindingInflate(FragmentId, null);

            // Cleared before the listeners are attached, so a new view does not start with an
            // error flag left from an earlier visit.
            ViewModel.ErrorExists = false;
            AddInputListeners(view);
            AddHideKeyboardListeners(view);

			digitalFragment = new SignalingDigitalFragment();
			digitalFragment.ViewModel = ViewModel.SignalingViewModel;

			// The child shares SignalingViewModel, so digital signaling edits land in this view
			// model's signaling state.
			ChildFragmentManager.BeginTransaction().Replace(Resource.Id.Out2SignalingTypeBody, digitalFragment).Commit();

            return view;
        }

		public override void OnResume()
		{
			ViewModel.Out2AnalogStartErrorMessageChanged += Fragment_Out2AnalogStartErrorMessageChanged;
            ViewModel.Out2AnalogEndErrorMessageChanged += Fragment_Out2AnalogEndErrorMessageChanged;
			ViewModel.IsModelEditable = true;

			// Raised after resubscribing and enabling edits, so the bound view shows the model's
			// current state when the page comes back.
			ViewModel.RaiseAllPropertiesChanged();

            base.OnResume();
		}

		public override void OnPause()
		{
			ViewModel.Out2AnalogStartErrorMessageChanged -= Fragment_Out2AnalogStartErrorMessageChanged;
            ViewModel.Out2AnalogEndErrorMessageChanged -= Fragment_Out2AnalogEndErrorMessageChanged;
			ViewModel.IsModelEditable = false;

			base.OnPause();
		}

        void Fragment_Out2AnalogStartErrorMessageChanged(object sender, EventArgs e)
        {
            var out2AnalogStartLayout = View.FindViewById<TextInputLayout>(Resource.Id.OUT2AnalogStartLayout);

			// Disabling and blanking first resets the layout's error state. A non-empty message
			// then shows again, and a null or empty one leaves the field without an error.
			out2AnalogStartLayout.ErrorEnabled = false;
			out2AnalogStartLayout.Error = string.Empty;

			out2AnalogStartLayout.Error = ViewModel.Out2AnalogStartErrorMessage;
        }

        void Fragment_Out2AnalogEndErrorMessageChanged(object sender, EventArgs e)
        {
            var out2analogEndLayout = View.FindViewById<TextInputLayout>(Resource.Id.OUT2AnalogEndLayout);

			out2analogEndLayout.ErrorEnabled = false;
			out2analogEndLayout.Error = string.Empty;

			out2analogEndLayout.Error = ViewModel.Out2AnalogEndErrorMessage;
        }

        void AddInputListeners(View view)
        {
            var out2AnalogStart = view.FindViewById<EditText>(Resource.Id.OUT2AnalogStart);
            // Each edit is normalised by EnforceCurrentCultureSeparator, cached, pushed to the
            // view model, and written back to the field only if normalising changed it.
            out2AnalogStart.AfterTextChanged += (sender, args) => 
            {
                // restrict the amount of executions of AfterTextChanged
                if (out2AnalogStartViewValue != args.Editable.ToString())
                {
                    // Taken before Text may be rewritten, because assigning Text moves the cursor.
                    int cursorPosition = out2AnalogStart.SelectionEnd;
                    string valueSeparatorApplied = args.Editable.ToString().EnforceCurrentCultureSeparator();
                    // The cache is updated before Text is assigned. The AfterTextChanged call that
                    // the assignment fires then sees equal text and returns without doing the work
                    // twice.
                    out2AnalogStartViewValue = valueSeparatorApplied;
                    ViewModel.Out2AnalogStart = valueSeparatorApplied;
                    if (valueSeparatorApplied != args.Editable.ToString())
                    {
                        out2AnalogStart.Text = valueSeparatorApplied;
                    }

					// If the view model holds something other than what was just assigned and no
					// error is flagged, the cursor goes to the end of the view model's value.
					// Otherwise the saved position is kept.
					if (ViewModel.Out2AnalogStart != valueSeparatorApplied && !ViewModel.ErrorExists)
					{
                        out2AnalogStart.SetSelection(ViewModel.Out2AnalogStart.Length);
                    }
					else
					{
                        out2AnalogStart.SetSelection(cursorPosition);
					}
                    // Reassigning the end field's cached text lets the view model check an end
                    // value that is in error again against the new start value.
                    if (ViewModel.Out2AnalogEndErrorExists)
                    {
                        ViewModel.Out2AnalogEnd = out2AnalogEndViewValue;
                    }                    
                }
            };

            // Mirrors the start listener. After an edit here, a start value that is in error is
            // reassigned.
            var out2AnalogEnd = view.FindViewById<EditText>(Resource.Id.OUT2AnalogEnd);
			out2AnalogEnd.AfterTextChanged += (sender, args) =>
			{
                // restrict the amount of executions of AfterTextChanged
                if (out2AnalogEndViewValue != args.Editable.ToString())
    			{
                    int cursorPosition = out2AnalogEnd.SelectionEnd;
                    string valueSeparatorApplied = args.Editable.ToString().EnforceCurrentCultureSeparator();
                    out2AnalogEndViewValue = valueSeparatorApplied;
                    ViewModel.Out2AnalogEnd = valueSeparatorApplied;
                    if (valueSeparatorApplied != args.Editable.ToString())
                    {
                        out2AnalogEnd.Text = valueSeparatorApplied;
                    }

                    if (ViewModel.Out2AnalogEnd != valueSeparatorApplied && !ViewModel.ErrorExists)
                    {
                        out2AnalogEnd.SetSelection(ViewModel.Out2AnalogEnd.Length);
                    }
                    else
                    {
                        out2AnalogEnd.SetSelection(cursorPosition);
                    }
                    if (ViewModel.Out2AnalogStartErrorExists)
                    {
                        ViewModel.Out2AnalogStart = out2AnalogStartViewValue;
                    }
                }
			};
        }

        /// <summary>
        /// Choosing in either spinner closes the soft keyboard left open by a text field.
        /// </summary>
        private void AddHideKeyboardListeners(View view) {
            view.FindViewById<MvxSpinner>(Resource.Id.Out2AnalogSignalMode).ItemSelected += (sender, args) =>
            {
                HideSoftKeyboard();
            };

			view.FindViewById<MvxSpinner>(Resource.Id.Out2WoCondition).ItemSelected += (sender, args) =>
			{
				HideSoftKeyboard();
			};
        }

        private void HideSoftKeyboard()
        {
            AndroidSystemHelper.HideKeyboard(this.Activity);
        }

        /// <summary>
        /// In analog mode both cached texts must equal the view model's values. For example, cached
        /// start "4" and end "20" against stored "4" and "20" gives true, while stored "5" gives
        /// false. In other modes the digital child decides.
        /// </summary>
        public bool AreSameValuesStored()
        {
			bool result = false;

			if (ViewModel.IsAnalogOutputType)
			{
                result = (out2AnalogStartViewValue == ViewModel.Out2AnalogStart) &&
					     (out2AnalogEndViewValue == ViewModel.Out2AnalogEnd);
			}
			else
			{
				result = digitalFragment.AreSameValuesStored();
			}

            return result;
        }
    }
}
