// Replacement of MvvmCross (Android part) written for this project: fragments and dialog fragments with a view model and bound layouts.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.ViewModels;

namespace MvvmCross.Droid.Support.V4
{
    /// <summary>A fragment with a view model: ViewModel and DataContext are one value, the source of its layout's bindings.</summary>
    public interface IMvxFragmentView : IMvxBindingContextOwner
    {
        object DataContext { get; set; }

        IMvxViewModel ViewModel { get; set; }

        string UniqueImmutableCacheTag { get; }
    }

    public static class MvxFragmentExtensions
    {
        /// <summary>Makes the inflater's context the one the fragment's layouts are inflated in.</summary>
        public static void EnsureBindingContextIsSet(this IMvxFragmentView fragment, LayoutInflater inflater)
        {
            fragment.BindingContext.Context = inflater.Context;
        }
    }

    public class MvxFragment : Fragment, IMvxFragmentView
    {
        public MvxFragment()
        {
        }

        protected MvxFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public MvxAndroidBindingContext BindingContext { get; } = new MvxAndroidBindingContext();

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public virtual IMvxViewModel ViewModel
        {
            get => DataContext as IMvxViewModel;
            set => DataContext = value;
        }

        public virtual string UniqueImmutableCacheTag => Tag;

        /// <summary>Inflates the layout with its local:MvxBind bindings on this fragment's data context.</summary>
        public View BindingInflate(int resourceId, ViewGroup viewGroup) => BindingContext.BindingInflate(resourceId, viewGroup, Activity);

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this.EnsureBindingContextIsSet(inflater);
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            BindingContext.ClearBindings();
        }
    }

    /// <summary>A dialog fragment with a view model. When its dialog goes away (cancelled, dismissed or closed) the view model hears ViewDestroy.</summary>
    public class MvxDialogFragment : DialogFragment, IMvxFragmentView
    {
        public MvxDialogFragment()
        {
        }

        protected MvxDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public MvxAndroidBindingContext BindingContext { get; } = new MvxAndroidBindingContext();

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public IMvxViewModel ViewModel
        {
            get => DataContext as IMvxViewModel;
            set => DataContext = value;
        }

        public virtual string UniqueImmutableCacheTag => Tag;

        public View BindingInflate(int resourceId, ViewGroup viewGroup) => BindingContext.BindingInflate(resourceId, viewGroup, Activity);

        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            ViewModel?.ViewDestroy();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            BindingContext.ClearBindings();
        }
    }

    public class MvxDialogFragment<TViewModel> : MvxDialogFragment where TViewModel : class, IMvxViewModel
    {
        public MvxDialogFragment()
        {
        }

        protected MvxDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }
}
