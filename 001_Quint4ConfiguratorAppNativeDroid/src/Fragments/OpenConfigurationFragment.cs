/*
 * Screen listing saved configurations, placed in the main view model's content frame and added to
 * the back stack. After inflation it hands the view model to BaseViewModel and lays out the list
 * vertically with dividers. The drawer indicator is turned off once the view exists. Each time the
 * screen resumes, the list is reloaded before the base resume runs, so entries changed elsewhere
 * show up on return.
 */
using Android.Runtime;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Java.Util;
using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Quint4ConfiguratorAppNativeCore.ViewModels;

namespace Quint4ConfiguratorAppNative.Droid.Fragments
{
	[MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, true)]
	[Register(nameof(OpenConfigurationFragment))]
	public class OpenConfigurationFragment : BaseFragment<OpenConfigurationViewModel>
	{
		protected override int FragmentId => Resource.Layout.fragment_open_configuration;
		protected override int TitleId => Resource.String.main_open_configuration;


		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			View view = base.OnCreateView(inflater, container, savedInstanceState);

			BaseViewModel = ViewModel;

			var recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.recyclerview);

			// Skips list setup when the layout has no list with this id.
			if(recyclerView != null)
			{ 
				recyclerView.HasFixedSize = true;
				var layoutManager = new LinearLayoutManager(Activity);
				recyclerView.SetLayoutManager(layoutManager);

				recyclerView.AddItemDecoration(new DividerItemDecoration(Activity, DividerItemDecoration.Vertical));
			}

			return view;
		}


		public override void OnViewCreated(View view, Android.OS.Bundle savedInstanceState)
		{
			DrawerToggle.DrawerIndicatorEnabled = false;
			base.OnViewCreated(view, savedInstanceState);
		}


		public override void OnResume()
		{
			// Runs on every resume, including a return from another screen, not only on first
			// display.
			ViewModel.ReloadList();
			base.OnResume();
		}
	}
}
