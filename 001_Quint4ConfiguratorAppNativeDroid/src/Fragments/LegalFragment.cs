/*
 * Legal screen placed in the main view model's content frame and added to the back stack. The base
 * class inflates the layout, the typed view model is handed to BaseViewModel, and once the view
 * exists the drawer indicator is turned off.
 */
using Android.Runtime;
using Android.Support.V7.App;
using Android.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Quint4ConfiguratorAppNativeCore.ViewModels;

namespace Quint4ConfiguratorAppNative.Droid.Fragments
{
	[MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, true)]
	[Register(nameof(LegalFragment))]
	public class LegalFragment : BaseFragment<LegalViewModel>
	{
		protected override int FragmentId => Resource.Layout.fragment_legal;
		protected override int TitleId => Resource.String.main_legal;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			View view = base.OnCreateView(inflater, container, savedInstanceState);

			// Exposes the typed view model through the base class's BaseViewModel property.
			BaseViewModel = ViewModel;

			return view;
		}


		public override void OnViewCreated(View view, Android.OS.Bundle savedInstanceState)
		{
			DrawerToggle.DrawerIndicatorEnabled = false;
			base.OnViewCreated(view, savedInstanceState);
		}
	}
}
