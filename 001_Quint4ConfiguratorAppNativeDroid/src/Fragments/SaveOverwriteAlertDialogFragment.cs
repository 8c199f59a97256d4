/*
 * Asks whether an existing file should be overwritten when saving. It only supplies the texts to
 * AlertDialogFragmentBase: an empty title, the file-exists notice, and Overwrite and Cancel
 * buttons taken from string resources.
 */
namespace Quint4ConfiguratorAppNative.Droid.Fragments
{
    using System;
    using Android.OS;
    using Android.Runtime;
    using Quint4ConfiguratorAppNativeCore.ViewModels;

    public class SaveOverwriteAlertDialogFragment : AlertDialogFragmentBase<SaveOverwriteAlertDialogViewModel>
    {
        protected override string Title => string.Empty;

        protected override string Message => this.GetString(Resource.String.Notice_FileAlreadyExists);

        protected override string PositiveButtonText => this.GetString(Resource.String.Message_Overwrite);

        protected override string NegativeButtonText => this.GetString(Resource.String.Message_Cancel);

        public SaveOverwriteAlertDialogFragment()
        {
        }

        /// <summary>
        /// Constructor that Android uses to wrap an existing Java instance of this fragment.
        /// </summary>
        public SaveOverwriteAlertDialogFragment(IntPtr javaReference, JniHandleOwnership jniHandleOwnership)
            : base(javaReference, jniHandleOwnership)
        {
        }
    }
}
