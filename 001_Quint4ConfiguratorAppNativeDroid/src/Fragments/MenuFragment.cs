/*
 * Fills the navigation frame with a NavigationView and its menu, and handles item taps itself. A
 * tap closes the main activity's drawers, waits 250 ms, then maps the item id to a view model and
 * asks MenuViewModel to show it; the feedback item calls a separate method instead. The view
 * returned is inflated from menu_layout with MvvmCross bindings, not the one the base class
 * produces.
 */
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Quint4ConfiguratorAppNative.Droid.Activities;
using Quint4ConfiguratorAppNativeCore.ViewModels;
using System;
using System.Threading.Tasks;

namespace Quint4ConfiguratorAppNative.Droid.Fragments
{
	[MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.navigation_frame, false)]
	[Register(nameof(MenuFragment))]
	public class MenuFragment : BaseFragment<MenuViewModel>, NavigationView.IOnNavigationItemSelectedListener
	{
		private NavigationView navigationView;
		private int MenuResId = Resource.Menu.navigation_menu;

		protected override int FragmentId => Resource.Layout.fragment_menu;
		protected override int TitleId => Resource.String.app_name;


		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			// The base call still runs for its setup, but its returned view is not used.
			base.OnCreateView(inflater, container, savedInstanceState);
			View view = this.BindingInflate(Resource.Layout.menu_layout, null);

			navigationView = view.FindViewById<NavigationView>(Resource.Id.navigation_view);
			navigationView.InflateMenu(MenuResId);
			// Registers this fragment as the listener, so OnNavigationItemSelected receives every
			// tap.
			navigationView.SetNavigationItemSelectedListener(this);

			return view;
		}


		public bool OnNavigationItemSelected(IMenuItem item)
		{
			// Navigate is started without awaiting, so the tap returns at once while navigation
			// continues in the background.
			Navigate(item.ItemId);

			// Returning true marks the item as handled.
			return true;
		}


		private async Task Navigate(int itemId)
		{
			((MainActivity)Activity).DrawerLayout.CloseDrawers();

			// Navigation waits 250 ms after the drawers are told to close.
			await Task.Delay(TimeSpan.FromMilliseconds(250));

			// An id that matches no case leaves the drawers closed and shows nothing.
			switch (itemId)
			{
				case Resource.Id.manageconfigurations_menu_item:
					ViewModel.ShowViewModelAndroid(typeof(ManageConfigurationsViewModel));
					break;
				case Resource.Id.about_menu_item:
					ViewModel.ShowViewModelAndroid(typeof(AboutViewModel));
					break;
				case Resource.Id.company_menu_item:
					ViewModel.ShowViewModelAndroid(typeof(CompanyViewModel));
					break;
				case Resource.Id.privacy_menu_item:
					ViewModel.ShowViewModelAndroid(typeof(PrivacyViewModel));
					break;
				case Resource.Id.legal_menu_item:
					ViewModel.ShowViewModelAndroid(typeof(LegalViewModel));
					break;
				case Resource.Id.feedback_menu_item:
					ViewModel.ShowFeedbackPage();
					break;
			}
		}
	}
}
