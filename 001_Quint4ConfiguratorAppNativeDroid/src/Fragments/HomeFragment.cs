/*
 * Home screen shown in the main view model's content frame, titled with the app name and not added
 * to the back stack. It relies on the base class for inflation and contributes no options menu.
 */
using Android.Runtime;
using Android.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Quint4ConfiguratorAppNativeCore.ViewModels;
using System;

namespace Quint4ConfiguratorAppNative.Droid.Fragments
{
	[MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, false)]
	[Register(nameof(HomeFragment))]
	public class HomeFragment : BaseFragment<HomeViewModel>
	{
		protected override int FragmentId => Resource.Layout.fragment_home;
		protected override int TitleId => Resource.String.app_name;


		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			View view = base.OnCreateView(inflater, container, savedInstanceState);
			// Set after the base inflation so this screen adds no toolbar menu items.
			HasOptionsMenu = false;

			return view;
		}
	}
}
