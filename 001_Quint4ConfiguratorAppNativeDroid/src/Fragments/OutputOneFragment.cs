/*
 * Shows the first output's settings page. On view creation it inflates a bound layout and puts a
 * SignalingDigitalFragment into the SignalingTypeBody container through the child fragment
 * manager. That child shares the view model's SignalingViewModel. The instance kept in
 * digitalFragment is the one AreSameValuesStored asks.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Views;



using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Binding.BindingContext;

using Quint4ConfiguratorAppNativeCore.ViewModels;

namespace Quint4ConfiguratorAppNative.Droid.Fragments
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, AddToBackStack = false, PopBackStack = MvxPopBackStack.Single)]
	[Register("OutputOneFragment")]
    public class OutputOneFragment : BaseFragment<OutputOneViewModel>
    {
		SignalingDigitalFragment digitalFragment;
		public override String UniqueImmutableCacheTag => "OutputOneFragment";
		
		protected override int FragmentId => Resource.Layout.FragmentOutputOne;

		protected override int TitleId => Resource.String.OutputOneTitle;

		public OutputOneViewModel OutputOneViewModel => ViewModel;

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this.EnsureBindingContextIsSet(inflater);
            var view = this.BindingInflate(FragmentId, null);

			AddSignalingDigital();

			digitalFragment = new SignalingDigitalFragment();
			digitalFragment.ViewModel = ViewModel.SignalingViewModel;

			// Replace swaps out whatever child sits in SignalingTypeBody. Transactions run in
			// commit order, so this instance replaces the one committed by AddSignalingDigital and
			// is the one left showing.
			ChildFragmentManager.BeginTransaction().Replace(Resource.Id.SignalingTypeBody, digitalFragment).Commit();

            return view;
        }

		void AddSignalingDigital()
		{
			SignalingDigitalFragment signalingDigitalFragment = new SignalingDigitalFragment
			{
				ViewModel = ViewModel.SignalingViewModel
			};

			ChildFragmentManager.BeginTransaction().Replace(Resource.Id.SignalingTypeBody, signalingDigitalFragment).Commit();
		}

		/// <summary>
		/// Forwards to the child kept in digitalFragment. The field is null until OnCreateView has
		/// run, so the call needs a created view.
		/// </summary>
		public bool AreSameValuesStored()
		{
			return digitalFragment.AreSameValuesStored();
		}
    }
}
