/*
 * Groups the outputs' pages into tabs: a ViewPager gets an adapter built from fragment types,
 * titles and view models taken from this page's view model. Every page is kept alive so
 * AreSameValuesStored can ask each registered fragment whether its entered values match its model.
 * As on the voltage page, back navigation is held back with a snackbar when an error exists or
 * values differ. The restore action then leaves the page.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.App;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Quint4ConfiguratorAppNative.Droid.Fragments.UIComponents;

using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Binding.BindingContext;

using Quint4ConfiguratorAppNativeCore.ViewModels;
using Quint4ConfiguratorAppNative.Droid.Fragments.Interfaces;

namespace Quint4ConfiguratorAppNative.Droid.Fragments
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, AddToBackStack = true, PopBackStack = MvxPopBackStack.Single)]
	[Register("SignalizationFragment")]
    public class SignalizationFragment : BaseFragment<SignalizationViewModel>
    {
		ViewPager viewPager;
		ViewPagerFragmentAdapter adapter;
		protected override int FragmentId => Resource.Layout.FragmentSignalization;

        protected override int TitleId => Resource.String.Signalization;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            HasOptionsMenu = true;
			BaseViewModel = this.ViewModel;
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            // The pager and adapter are kept in fields because AreSameValuesStored looks up pages
            // through the adapter.
            viewPager = (ViewPager)view.FindViewById(Resource.Id.pager);
			adapter = (ViewPagerFragmentAdapter)CreatePagerAdapter();
			viewPager.Adapter = adapter;
			// With three pages the limit is 2, so every page stays created and registered and none
			// is destroyed when swiped away.
			viewPager.OffscreenPageLimit = viewPager.Adapter.Count - 1;

			var pagerTabStrip = view.FindViewById<TabLayout>(Resource.Id.TabLayout);
			// The tabs take their titles from the adapter's FragmentInfo entries.
			pagerTabStrip.SetupWithViewPager(viewPager);
			
			return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // Turns off the drawer icon while this page shows.
            DrawerToggle.DrawerIndicatorEnabled = false;
            base.OnViewCreated(view, savedInstanceState);
        }

		Android.Support.V4.View.PagerAdapter CreatePagerAdapter()
		{
			// List order sets the positions 0, 1 and 2 that AreSameValuesStored casts to the
			// matching fragment types.
			List<ViewPagerFragmentAdapter.FragmentInfo> fragmentList = new List<ViewPagerFragmentAdapter.FragmentInfo>()
			{
					new ViewPagerFragmentAdapter.FragmentInfo
					{
						FragmentType = typeof(OutputOneFragment),
						Title = Resources.GetString(Resource.String.OutputOneTitle),
						ViewModel = ViewModel.outputOneViewModel
					},
					new ViewPagerFragmentAdapter.FragmentInfo
					{
						FragmentType = typeof(OutputTwoFragment),
						Title = Resources.GetString(Resource.String.OutputTwoTitle),
						ViewModel = ViewModel.outputTwoViewModel
					},
					new ViewPagerFragmentAdapter.FragmentInfo
					{
						FragmentType = typeof(OutputThirteenFragment),
						Title = Resources.GetString(Resource.String.OutputThirteenTitle),
						ViewModel = ViewModel.outputThirteenViewModel
					}
			};

			return new ViewPagerFragmentAdapter(ChildFragmentManager, Context, fragmentList);
		}

        /// <summary>
        /// True allows back navigation; false keeps the page and offers the restore-and-leave
        /// action.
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
        /// An ArgumentException from restoring only shows a toast. Back is always called with true
        /// when the activity implements INavigationCommandsExecutor.
        /// </summary>
        void RestoreInitialParameterAndQuitFragment()
        {
            try
            {
                ViewModel.RestoreInitialParameters();
            } catch (ArgumentException) {
                Toast.MakeText(this.Activity, GetString(Resource.String.ParameterReset), ToastLength.Short).Show();
            }

            INavigationCommandsExecutor navigation = this.Activity as INavigationCommandsExecutor;

            if (navigation != null)
            {
                navigation.Back (true);
            }
        }

		/// <summary>
		/// All three pages must be registered and each must report matching values. If any lookup
		/// returns null the result is false, which makes OnNavigationBack block.
		/// </summary>
		bool AreSameValuesStored()
		{
			OutputOneFragment outputOneFragment = (OutputOneFragment)adapter.getRegisteredFragment(0);
			OutputTwoFragment outputTwoFragment = (OutputTwoFragment)adapter.getRegisteredFragment(1);
			OutputThirteenFragment outputThirteenFragment = (OutputThirteenFragment)adapter.getRegisteredFragment(2);

			bool result = false;
			if (outputOneFragment != null && outputTwoFragment != null && outputThirteenFragment != null)
			{
				result = outputOneFragment.AreSameValuesStored() &&
								outputTwoFragment.AreSameValuesStored() &&
								outputThirteenFragment.AreSameValuesStored();
			}

			return result;
		}
	}
}
