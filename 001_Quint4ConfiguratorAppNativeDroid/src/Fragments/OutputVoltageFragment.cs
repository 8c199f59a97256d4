/*
 * Edits the output voltage and voltage drop, plus three switches whose clicks only close the
 * keyboard. This page goes on the back stack. Back navigation is held back when the view model
 * flags an error or a cached field text differs from the view model's value. A snackbar then
 * offers to restore the initial parameters and leave. OnResume and OnPause link the view model's
 * error events to the input layouts and switch IsModelEditable. The cached texts are static, so
 * every instance shares them and they outlive the page between visits.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.Design.Widget;
using Quint4ConfiguratorAppNative.Droid.Utils;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Binding.BindingContext;

using Quint4ConfiguratorAppNativeCore.ViewModels;
using Android.Text;
using Quint4ConfiguratorAppNative.Droid.Fragments.Interfaces;
using Android.Support.V7.App;

namespace Quint4ConfiguratorAppNative.Droid.Fragments
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, AddToBackStack = true, PopBackStack = MvxPopBackStack.Single)]
	[Register("OutputVoltageFragment")]
    public class OutputVoltageFragment : BaseFragment<OutputVoltageViewModel>
    {
		/// <summary>
		/// Static and starting empty. A value typed on an earlier visit stays here when the page is
		/// opened again.
		/// </summary>
		static string outputVoltageViewValue = string.Empty;
		static string outputVoltageDropViewValue = string.Empty;

        protected override int FragmentId => Resource.Layout.FragmentOutputVoltage;

        protected override int TitleId => Resource.String.OutputVoltageTitle;

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            HasOptionsMenu = true;
			// Assigned before base.OnCreateView runs.
			BaseViewModel = this.ViewModel;
            var view = base.OnCreateView(inflater, container, savedInstanceState);

			AddInputListeners(view);

			// Cleared after the listeners are attached, so the view starts without an error from
			// an earlier visit.
			ViewModel.ErrorExists = false;
			return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // Turns off the drawer icon while this page shows; this only happens when a toggle
            // exists.
            if (DrawerToggle != null)
            {
			    DrawerToggle.DrawerIndicatorEnabled = false;
            }
			base.OnViewCreated(view, savedInstanceState);
        }


		/// <summary>
		/// True lets back navigation go ahead. False keeps the page and shows a snackbar whose
		/// action restores and leaves. For example, no error, with cached "24" and stored "24" for
		/// the voltage and matching drop values, gives true.
		/// </summary>
		public override bool OnNavigationBack()
		{
			bool result = true;
			if (ViewModel.ErrorExists || !AreSameValuesStored())
            {
                Snackbar.Make(View, Resource.String.ErrorExistsSnackbarMessage, Snackbar.LengthLong).SetAction(Resource.String.ErrorExistsSnackbarAction, (v) =>
                {
                    RestoreInitialParameterAndQuitFragment();
                }).Show();

                result = false;
			}

			return result;
		}

        /// <summary>
        /// Restoring may throw ArgumentException. In that case a toast is shown and Back receives
        /// true; otherwise it receives false.
        /// </summary>
        void RestoreInitialParameterAndQuitFragment()
        {
            bool blockNavigation = false;

            try
            {
                ViewModel.RestoreInitialParameters();
            } catch (ArgumentException) {
                blockNavigation = true;

                Toast.MakeText(this.Activity, GetString(Resource.String.ParameterReset), ToastLength.Short).Show();
            }

            INavigationCommandsExecutor navigation = this.Activity as INavigationCommandsExecutor;

            // Back runs only when the hosting activity implements INavigationCommandsExecutor;
            // otherwise the page stays.
            if (navigation != null)
            {
                navigation.Back (blockNavigation);
            }
        }

		public override void OnResume()
		{
			ViewModel.OutputVoltageErrorMessageChanged += fragment_OutputVoltageErrorMessageChanged;
            ViewModel.OutputVoltageDropErrorMessageChanged += fragment_OutputVoltageDropErrorMessageChanged;
			ViewModel.IsModelEditable = true;
			// Pushes every bound property after resubscribing, so the fields and errors match the
			// model.
			ViewModel.RaiseAllPropertiesChanged();
			base.OnResume();
		}

		public override void OnPause()
		{
			ViewModel.OutputVoltageErrorMessageChanged -= fragment_OutputVoltageErrorMessageChanged;
            ViewModel.OutputVoltageDropErrorMessageChanged -= fragment_OutputVoltageDropErrorMessageChanged;
			ViewModel.IsModelEditable = false;
			base.OnPause();
		}

		void fragment_OutputVoltageDropErrorMessageChanged(object sender, EventArgs e)
        {
            var outputVoltageDropLayout = View.FindViewById<TextInputLayout>(Resource.Id.OutputVoltageDropLayout);
			// Resetting first means a non-empty message is shown again and a null or empty one
			// clears the error.
			outputVoltageDropLayout.ErrorEnabled = false;
            outputVoltageDropLayout.Error = string.Empty;

			outputVoltageDropLayout.Error = ViewModel.OutputVoltageDropErrorMessage;
        }

		void fragment_OutputVoltageErrorMessageChanged(object sender, EventArgs e)
        {
            var outputVoltageLayout = View.FindViewById<TextInputLayout>(Resource.Id.OutputVoltageLayout);
			outputVoltageLayout.ErrorEnabled = false;
            outputVoltageLayout.Error = string.Empty;

			outputVoltageLayout.Error = ViewModel.OutputVoltageErrorMessage;
        }

        void AddInputListeners(View view)
        {
			var outputVoltageEditText = view.FindViewById<EditText>(Resource.Id.OutputVoltage);
			// Normalises, caches, sends to the view model and writes the text back if changed. The
			// cache is set first, so the AfterTextChanged call fired by the Text assignment
			// returns early.
			outputVoltageEditText.AfterTextChanged += (sender, args) =>
			{
				// restrict the amount of executions of AfterTextChanged
				if (outputVoltageViewValue != args.Editable.ToString())
				{
					// Taken before Text is reassigned, which moves the cursor.
					int cursorPosition = outputVoltageEditText.SelectionEnd;
					string valueSeparatorApplied = args.Editable.ToString().EnforceCurrentCultureSeparator();

					outputVoltageViewValue = valueSeparatorApplied;
					ViewModel.OutputVoltage = valueSeparatorApplied;
					if (valueSeparatorApplied != args.Editable.ToString())
					{
						outputVoltageEditText.Text = valueSeparatorApplied;
					}

					// If the view model kept a different value and no error is flagged, the cursor
					// goes to the end of the kept value; otherwise it returns to where it was.
					if (ViewModel.OutputVoltage != valueSeparatorApplied && !ViewModel.ErrorExists)
					{
						outputVoltageEditText.SetSelection(ViewModel.OutputVoltage.Length);
					}
					else
					{
						outputVoltageEditText.SetSelection(cursorPosition);
					}
				}
			};

			var outputVoltageDropEditText = view.FindViewById<EditText>(Resource.Id.OutputVoltageDrop);
            outputVoltageDropEditText.AfterTextChanged += (sender, args) => 
            {
				// The drop text is normalised, cached and sent to the view model, but the field's
				// own text is not assigned here.
				var editText = args.Editable.ToString();

				// restrict the amount of executions of AfterTextChanged
				if (outputVoltageDropViewValue != editText)
                {
					int cursorPosition = outputVoltageDropEditText.SelectionEnd;
					string valueSeparatorApplied = editText.EnforceCurrentCultureSeparator();

					outputVoltageDropViewValue = valueSeparatorApplied;
					ViewModel.OutputVoltageDrop = valueSeparatorApplied;

					if (ViewModel.OutputVoltageDrop != valueSeparatorApplied && !ViewModel.ErrorExists)
					{
						outputVoltageDropEditText.SetSelection(ViewModel.OutputVoltageDrop.Length);
					}
					else
					{
						outputVoltageDropEditText.SetSelection(cursorPosition);
					}
                }
            };

            // All three switches share Switch_Click, which only closes the soft keyboard.
            var supplyFieldDisableSwitch = view.FindViewById<Switch>(Resource.Id.supplyFieldDisableSwitch);
			supplyFieldDisableSwitch.Click += Switch_Click;

            var logInvertSwitch = view.FindViewById<Switch>(Resource.Id.LogInvertSwitch);
			logInvertSwitch.Click += Switch_Click;

            var outputDisabledSwitch = view.FindViewById<Switch>(Resource.Id.OutputDisabled);
			outputDisabledSwitch.Click += Switch_Click;
        }

		

        void Switch_Click(object sender, EventArgs args)
        {
            AndroidSystemHelper.HideKeyboard(this.Activity);
        }

		/// <summary>
		/// Compares the static caches with the view model. For example, "12" cached and stored for
		/// the voltage and "0.5" for both drop values gives true. Fields never edited compare empty
		/// text with the model.
		/// </summary>
		bool AreSameValuesStored()
		{
			return (outputVoltageViewValue == ViewModel.OutputVoltage) &&
					(outputVoltageDropViewValue == ViewModel.OutputVoltageDrop);
		}
    }
}
