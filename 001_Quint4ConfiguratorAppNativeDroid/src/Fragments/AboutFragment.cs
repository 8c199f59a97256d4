/*
 * Shows the about screen in the main view model's content frame and adds it to the back stack.
 * After the base class inflates the layout, it writes the installed app's version name into a text
 * view and makes two text views' links tappable. Once the view exists it turns off the drawer
 * indicator for this screen.
 */
using Android.Runtime;
using Android.Support.V7.App;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Quint4ConfiguratorAppNativeCore.ViewModels;

namespace Quint4ConfiguratorAppNative.Droid.Fragments
{
	[MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, true)]
	[Register(nameof(AboutFragment))]
	public class AboutFragment : BaseFragment<AboutViewModel>
	{
		protected override int FragmentId => Resource.Layout.fragment_about;
		protected override int TitleId => Resource.String.main_about;


		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			View view = base.OnCreateView(inflater, container, savedInstanceState);

			BaseViewModel = ViewModel;

			var context = Context.ApplicationContext;
			// Flags value 0 asks for no extra package details; only VersionName is read.
			var version = context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;

			view.FindViewById<TextView>(Resource.Id.textViewVersion).Text = "Version " + version;
			// LinkMovementMethod makes clickable spans in the text respond to taps; without it the
			// links show but do nothing.
			view.FindViewById<TextView>(Resource.Id.textViewQUINT4ConfiguratorLink).MovementMethod = new LinkMovementMethod();
			view.FindViewById<TextView>(Resource.Id.textViewQUINT4ConfiguratorNFCApp).MovementMethod = new LinkMovementMethod();

			return view;
		}


		public override void OnViewCreated(View view, Android.OS.Bundle savedInstanceState)
		{
			DrawerToggle.DrawerIndicatorEnabled = false;
			base.OnViewCreated(view, savedInstanceState);
		}
	}
}
