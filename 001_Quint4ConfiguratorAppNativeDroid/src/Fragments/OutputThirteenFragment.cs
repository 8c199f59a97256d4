/*
 * Shows the settings screen for relay output 13 by embedding a SignalingDigitalFragment as a child
 * fragment. The child gets the view model's SignalingViewModel, so both fragments edit the same
 * signaling state, and AreSameValuesStored reports the child's answer.
 */
namespace Quint4ConfiguratorAppNative.Droid.Fragments
{
    using Android.OS;
    using Android.Runtime;
    using Android.Views;
    using MvvmCross.Droid.Support.V4;
    using MvvmCross.Platforms.Android.Presenters.Attributes;
    using MvvmCross.Platforms.Android.Views;
    using Quint4ConfiguratorAppNativeCore.ViewModels;

    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, false)]
    [Register(nameof(OutputThirteenFragment))]
    public class OutputThirteenFragment : BaseFragment<OutputThirteenViewModel>
    {
        public override string UniqueImmutableCacheTag => nameof(OutputThirteenFragment);

        protected override int FragmentId => Resource.Layout.fragment_output_13;

        protected override int TitleId => Resource.String.MenuItemRelay13;

        public OutputThirteenViewModel OutputThirteenViewModel => this.ViewModel;

        private SignalingDigitalFragment digitalFragment;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The layout is inflated here with bindings and does not go through base.OnCreateView.
            this.EnsureBindingContextIsSet(inflater);
            var view = this.BindingInflate(Resource.Layout.fragment_output_13, null);

            // A new child is created each time the view is created. Its view model is assigned
            // directly, so it shares this screen's SignalingViewModel instance, and Replace drops
            // any earlier child in the container.
            this.digitalFragment = new SignalingDigitalFragment();
            this.digitalFragment.ViewModel = this.ViewModel.SignalingViewModel;
            this.ChildFragmentManager
                .BeginTransaction()
                .Replace(Resource.Id.child_container, this.digitalFragment)
                .Commit();

            return view;
        }

        public bool AreSameValuesStored()
        {
            // Works only after OnCreateView has run; before that digitalFragment is null.
            return this.digitalFragment.AreSameValuesStored();
        }
    }
}
