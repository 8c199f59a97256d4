/*
 * Dialog for entering a configuration name. It inflates a bound layout and finds the save button
 * and the input layout. While resumed it listens to FileNameChanged: an invalid name shows an
 * error and greys the save button, and a valid name clears the error and colours the button blue.
 * The instance is retained across activity recreation. Cancelling the dialog forwards to the view
 * model.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Widget;
using Android.Runtime;
using Android.Views;
using Quint4ConfiguratorAppNative.Droid.Activities;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Binding.BindingContext;
using Quint4ConfiguratorAppNativeCore.ViewModels;

namespace Quint4ConfiguratorAppNative.Droid.Fragments
{
    [MvxDialogFragmentPresentationAttribute]
    [Register("SaveAsConfigurationFragment")]
    public class SaveAsConfigurationFragment : MvxDialogFragment<SaveAsConfigurationViewModel>
    {
        View dialogLayout;
        TextInputLayout textInputLayout;
        Button saveButton;

		public SaveAsConfigurationFragment()
		{
		}

        /// <summary>
        /// Constructor used by the Xamarin runtime to wrap an existing Java instance.
        /// </summary>
        public SaveAsConfigurationFragment(System.IntPtr javaReference, JniHandleOwnership jniHandleOwnership) : base(javaReference, jniHandleOwnership)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this.EnsureBindingContextIsSet(Activity.LayoutInflater);
            dialogLayout = this.BindingInflate(Resource.Layout.FragmentSaveAsConfigurationDialog, null);

            SetupTextInputLayout();

            // Keeps this fragment instance when the activity is recreated, so view state survives
            // rotation.
            RetainInstance = true;

            return dialogLayout;
        }

        void SetupTextInputLayout()
        {
            saveButton = dialogLayout.FindViewById<Button>(Resource.Id.saveButton);
            textInputLayout = dialogLayout.FindViewById<TextInputLayout>(Resource.Id.EditTextInputLayout);
            // Without the input layout no error style is set, and FileNameChangedEventHandler also
            // skips its updates.
            if (textInputLayout == null) return;
            textInputLayout.SetErrorTextAppearance(Resource.Style.error_appearance);
        }

        public override void OnResume()
        {
            base.OnResume();

            if (ViewModel != null) { ViewModel.FileNameChanged += FileNameChangedEventHandler; }
        }

        public override void OnPause()
        {
            base.OnPause();

            if (ViewModel != null) { ViewModel.FileNameChanged -= FileNameChangedEventHandler; }
        }

        private void FileNameChangedEventHandler(object sender, FileNameChangedEventArgs args)
        {
            if (textInputLayout != null)
            {
                // IsValidFileName false shows the invalid-name message and the disabled colour;
                // true clears the error and uses the blue colour.
                SetTextInputLayoutError(!args.IsValidFileName);
                SetSaveStyle(args.IsValidFileName);
            }
        }

        private void SetTextInputLayoutError(bool showError)
        {
            // An empty message plus ErrorEnabled false takes away the error line and its space.
            textInputLayout.Error = showError ? GetString(Resource.String.MsgInvalidConfigurationName) : string.Empty;
            textInputLayout.ErrorEnabled = showError;
        }

        private void SetSaveStyle(bool enabled)
        {
            if (enabled)
            {
                saveButton.SetTextColor(Resources.GetColor(Resource.Color.quint4_blue, null));
            }
            else
            {
                saveButton.SetTextColor(Resources.GetColor(Resource.Color.text_disabled, null));
            }
        }

        public override void OnDestroyView()
        {
            // A retained dialog would otherwise send its dismiss message when its view is
            // destroyed on recreation, closing the dialog.
            if (Dialog != null && RetainInstance)
            {
                Dialog.SetDismissMessage(null);
            }

            base.OnDestroyView();
        }

        /// <summary>
        /// Back press or touching outside cancels the dialog; the view model decides what
        /// cancelling does.
        /// </summary>
        public override void OnCancel(IDialogInterface dialog)
        {
            ViewModel.Cancel();
        }
    }
}
