/*
 * Builds a two-button Android alert dialog whose title, message and button labels come from
 * subclasses, and passes the user's choice to an AlertDialogViewModelBase. OnCreateDialog binds
 * the context, builds the dialog through CreateAlertDialog and retains the fragment. The positive
 * button calls ConfirmAsync, while the negative button and a cancel both call CancelAsync.
 */
using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using MvvmCross.Droid.Support.V4;
using Android.Content;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Quint4ConfiguratorAppNativeCore.ViewModels;
using AlertDialog = Android.App.AlertDialog;

namespace Quint4ConfiguratorAppNative.Droid.Fragments
{
    #region Class
    [MvxDialogFragmentPresentation]
    public abstract class AlertDialogFragmentBase<T> : MvxDialogFragment<T> where T : AlertDialogViewModelBase
    {
        #region Abstract Properties

        protected abstract string Title { get; }

        protected abstract string Message { get; }

        protected abstract string PositiveButtonText { get; }

        protected abstract string NegativeButtonText { get; }

        #endregion

        #region Constructors

        protected AlertDialogFragmentBase()
        {
        }

        /// <summary>
        /// Constructor the Xamarin runtime uses when it wraps an existing Java instance.
        /// </summary>
        protected AlertDialogFragmentBase(IntPtr javaReference, JniHandleOwnership jniHandleOwnership) : base(javaReference, jniHandleOwnership)
        {
        }

        #endregion

        #region Lifecycle Methods

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // Sets up the MvvmCross binding context before the dialog is built, so ViewModel is
            // ready for the button handlers.
            this.EnsureBindingContextIsSet(Activity.LayoutInflater);
            var alertDialog = CreateAlertDialog();

            alertDialog.Window.SetSoftInputMode(SoftInput.StateVisible);
            // Retaining the instance keeps the fragment and its ViewModel across configuration
            // changes such as rotation.
            RetainInstance = true;
            return alertDialog;
        }

        public override void OnDestroyView()
        {
            // With a retained instance, the dialog's dismiss message would otherwise dismiss the
            // fragment when its view is torn down on rotation; clearing it keeps the dialog
            // showing.
            if (Dialog != null && RetainInstance)
                Dialog.SetDismissMessage(null);

            base.OnDestroyView();
        }

        #endregion

        #region Helping Methods

        private Dialog CreateAlertDialog()
        {
            AlertDialog.Builder alertBuilder = new AlertDialog.Builder(Activity);
            alertBuilder.SetMessage(Message);

            alertBuilder.SetTitle(Title);

            alertBuilder.SetPositiveButton(PositiveButtonText, ConfirmEventHandler);

            alertBuilder.SetNegativeButton(NegativeButtonText, CancelEventHandler);

            return alertBuilder.Create();
        }

        private async void ConfirmEventHandler(object sender, DialogClickEventArgs args)
        {
            await ViewModel.ConfirmAsync();
        }

        private async void CancelEventHandler(object sender, DialogClickEventArgs args)
        {
            await ViewModel.CancelAsync();
        }

        /// <summary>
        /// Runs on a back press or an outside tap, so cancelling reaches the view model the same
        /// way as the negative button does.
        /// </summary>
        public override async void OnCancel(IDialogInterface dialog)
        {
            await ViewModel.CancelAsync();
            base.OnCancel(dialog);
        }

        #endregion
    }

    #endregion

}
