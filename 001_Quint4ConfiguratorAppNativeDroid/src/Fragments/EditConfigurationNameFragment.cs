/*
 * Shows a dialog for renaming a configuration file, with its layout bound to
 * EditConfigurationNameViewModel. OnCreateDialog inflates the bound layout, wraps it in an alert
 * dialog and cleans the pre-filled name. The OK button checks the edited name: an invalid name
 * gives a toast, an existing name opens a second dialog asking whether to overwrite, and otherwise
 * the rename runs at once. Each path ends in RenameFile, which calls the view model and turns a
 * PowerSupplyConfigurationException into a toast.
 */
namespace Quint4ConfiguratorAppNative.Droid.Fragments
{
    using System;
    using System.Threading.Tasks;
    using Android.App;
    using Android.Content;
    using Android.OS;
    using Android.Runtime;
    using Android.Views;
    using Android.Widget;
    using MvvmCross.Droid.Support.V4;
    using MvvmCross.Platforms.Android.Presenters.Attributes;
    using Quint4Configurator.Model;
    using Quint4ConfiguratorAppNativeCore.Utils;
    using Quint4ConfiguratorAppNativeCore.ViewModels;

    [MvxDialogFragmentPresentation]
    [Register(nameof(EditConfigurationNameFragment))]
    public class EditConfigurationNameFragment : MvxDialogFragment<EditConfigurationNameViewModel>
    {
        /// <summary>
        /// Builder for the overwrite question; it is built anew each time an existing name is
        /// confirmed.
        /// </summary>
        private AlertDialog.Builder DialogOverwrite;

        public EditConfigurationNameFragment()
        {
        }

        public EditConfigurationNameFragment(IntPtr javaReference, JniHandleOwnership jniHandleOwnership)
            : base(javaReference, jniHandleOwnership)
        {
        }

        public override Dialog OnCreateDialog(Bundle savedState)
        {
            // The binding context has to exist before BindingInflate, or the inflated layout has
            // nothing to bind its properties to.
            this.EnsureBindingContextIsSet(this.Activity.LayoutInflater);
            var view = this.BindingInflate(Resource.Layout.fragment_edit_configuration_name, null);
            var dialog = this.CreateAlertDialog(view);

            // The retained fragment survives configuration changes; OnDestroyView depends on this
            // flag.
            this.RetainInstance = true;
            dialog.Window.SetSoftInputMode(SoftInput.StateVisible);
            // Runs after the view model is bound, so a pre-filled name that fails IsValidFileName
            // is passed through ReplaceInvalidCharacters before the user edits it.
            this.EnforceValidFileName();

            return dialog;
        }
        
        private Dialog CreateAlertDialog(View view)
        {
            var alertDialog = new AlertDialog.Builder(this.Activity);
            alertDialog.SetTitle(Resource.String.Notice_EditConfigurationName);
            alertDialog.SetView(view);
            // The handler is empty because an AlertDialog button already dismisses the dialog,
            // which leaves the file untouched.
            alertDialog.SetNegativeButton(Resource.String.EditConfigurationName_Cancel, (s, a) => { });
            // This async lambda is an event handler, so the dialog closes without waiting for the
            // existence check or the rename.
            alertDialog.SetPositiveButton(Resource.String.Message_OK, async (s, a) =>
            {
                if (this.ViewModel.EditedFileName.IsValidFileName())
                {
                    await this.RenameIfFileNotExists();
                }
                else
                {
                    Toast.MakeText(this.Activity, this.GetString(Resource.String.Error_FilenameContainsInvalidCharacters), ToastLength.Short).Show();
                }
            });
            return alertDialog.Create();
        }
        
        public override void OnDestroyView()
        {
            // A retained dialog would otherwise send its dismiss message when the view is torn
            // down on rotation and close itself; clearing it keeps the dialog open across the
            // change.
            if (this.Dialog != null && this.RetainInstance)
            {
                this.Dialog.SetDismissMessage(null);
            }

            base.OnDestroyView();
        }

        private async Task RenameIfFileNotExists()
        {
            // An existing target name needs explicit consent. Overwrite renames, and Cancel does
            // nothing.
            if (this.ViewModel.FileNameExists())
            {
                this.DialogOverwrite = new AlertDialog.Builder(this.Activity);
                this.DialogOverwrite.SetMessage(Resource.String.Notice_FileAlreadyExists);

                this.DialogOverwrite.SetPositiveButton(Resource.String.Message_Overwrite, async (s, e) =>
                {
                    await this.RenameFile();
                });

                this.DialogOverwrite.SetNegativeButton(Resource.String.Message_Cancel, (s, e) => { });
                this.DialogOverwrite.Create().Show();
            }
            else
            {
                await this.RenameFile();
            }
        }

        private async Task RenameFile()
        {
            // Only PowerSupplyConfigurationException is caught. The toast uses the application
            // context, which does not depend on this fragment still being attached once its dialog
            // has closed.
            try
            {
                await this.ViewModel.RenameFile();
            }
            catch (PowerSupplyConfigurationException)
            {
                Toast.MakeText(Application.Context, Resource.String.Error_FileRenameFailed, ToastLength.Short).Show();
            }
        }

        private void EnforceValidFileName()
        {
            // The null check covers a dialog created before the view model is attached, in which
            // case the name is left as it is.
            if (this.ViewModel != null && !this.ViewModel.EditedFileName.IsValidFileName())
            {
                this.ViewModel.EditedFileName = this.ViewModel.EditedFileName.ReplaceInvalidCharacters();
            }
        }
    }
}
