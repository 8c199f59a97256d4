/*
 * Hosts a tabbed ViewPager with two pages, each a NewConfigurationFragment bound to a different
 * child view model of NewConfigurationHostViewModel. OnCreateView builds the adapter, keeps every
 * page alive off-screen and links the TabLayout to the pager, so the adapter supplies both pages
 * and their tab titles.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Quint4ConfiguratorAppNative.Droid.Fragments.UIComponents;
using Quint4ConfiguratorAppNativeCore.ViewModels;

namespace Quint4ConfiguratorAppNative.Droid.Fragments
{
    [MvxFragmentPresentationAttribute(typeof(MainViewModel), Resource.Id.content_frame, true)]
    [Register("NewConfigurationHostFragment")]
    public class NewConfigurationHostFragment : BaseFragment<NewConfigurationHostViewModel>
    {
        private ViewPager viewPager;
        private ViewPagerFragmentAdapter adapter;

        protected override int FragmentId => Resource.Layout.NewConfigurationHostFragment;
        protected override int TitleId => Resource.String.TitleNewConfiguration;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            HasOptionsMenu = true;

            this.BaseViewModel = this.ViewModel;
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            this.viewPager = (ViewPager)view.FindViewById(Resource.Id.viewPagerNewConfiguration);
            // CreatePagerAdapter returns the base PagerAdapter type, so the result is cast back to
            // the concrete adapter held in the field.
            this.adapter = (ViewPagerFragmentAdapter)CreatePagerAdapter();
            viewPager.Adapter = adapter;
            // With the two entries built below, the limit is 2 - 1 = 1, so both pages stay
            // created.
            viewPager.OffscreenPageLimit = viewPager.Adapter.Count - 1; // Avoids destroy an unmanaged pages that can contain unsaved changes.

            TabLayout tabLayout = view.FindViewById<TabLayout>(Resource.Id.tabsNewConfiguration);
            tabLayout.SetupWithViewPager(viewPager);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            this.DrawerToggle.DrawerIndicatorEnabled = false;
            base.OnViewCreated(view, savedInstanceState);
        }

        /// <summary>
        /// Both entries use the same fragment type and differ only in Title and ViewModel; list
        /// order is page order. ChildFragmentManager makes the pages children of this fragment.
        /// </summary>
        private PagerAdapter CreatePagerAdapter()
        {
            List<ViewPagerFragmentAdapter.FragmentInfo> fragments = new List<ViewPagerFragmentAdapter.FragmentInfo>
            {
                new ViewPagerFragmentAdapter.FragmentInfo
                {
                    FragmentType = typeof(NewConfigurationFragment),
                    Title        = Resources.GetString(Resource.String.NewConfigurationTabTitle_ACDC),
                    ViewModel    = ViewModel.newConfigurationACDCPowerSupplyViewModel,
                },
                new ViewPagerFragmentAdapter.FragmentInfo
                {
                    FragmentType = typeof(NewConfigurationFragment),
                    Title        = Resources.GetString(Resource.String.NewConfigurationTabTitle_DCDC),
                    ViewModel    = ViewModel.newConfigurationDCDCConvertersViewModel
                }
            };

            return new ViewPagerFragmentAdapter(this.ChildFragmentManager, this.Context, fragments);
        }
    }
}
