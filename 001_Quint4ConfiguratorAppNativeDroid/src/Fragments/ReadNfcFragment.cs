/*
 * Screen that reads NFC, placed in the main view model's content frame and added to the back
 * stack. OnStart tries a full NFC enable only while MainActivityStatus.IsResumed is set; otherwise
 * it clears ReadingNFCAlreadyEnabled. OnResume then either re-enables just the listener or retries
 * the full enable. Pause disables the listener, dismisses any snackbar and unregisters events.
 * Stop disconnects NFC once it has been enabled. An NfcException from enabling shows a snackbar
 * with a button that opens settings.
 */
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V7.App;
using Android.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Quint4Configurator.Model;
using Quint4ConfiguratorAppNative.Droid.Activities;
using Quint4ConfiguratorAppNative.Droid.Utils;
using Quint4ConfiguratorAppNativeCore.ViewModels;

namespace Quint4ConfiguratorAppNative.Droid.Fragments
{
	[MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, true)]
	[Register(nameof(ReadNfcFragment))]
	public class ReadNfcFragment : BaseFragment<ReadNfcViewModel>
	{
		private Snackbar snackbar;
		/// <summary>
		/// Set after a successful EnableNfc; decides whether resume needs only the listener or a
		/// full enable, and whether stop disconnects.
		/// </summary>
		private bool ReadingNFCAlreadyEnabled;


		protected override int FragmentId => Resource.Layout.fragment_readnfc;
		protected override int TitleId => Resource.String.main_readnfc;


		public ReadNfcViewModel ReadNfcViewModel => ViewModel;


		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			View view = base.OnCreateView(inflater, container, savedInstanceState);

			BaseViewModel = ViewModel;

			return view;
		}


		public override void OnViewCreated(View view, Android.OS.Bundle savedInstanceState)
		{
			DrawerToggle.DrawerIndicatorEnabled = false;
			base.OnViewCreated(view, savedInstanceState);
		}


		public override void OnResume()
		{
			base.OnResume();

			// Devices without NFC skip all enabling but still register view model events.
			if(ReadNfcViewModel.IsNfcSupported)
			{ 
				if (ReadingNFCAlreadyEnabled)
					ReadNfcViewModel.EnableNfcListener();
				else
				{
					try
					{
						ReadNfcViewModel.EnableNfc();
						ReadingNFCAlreadyEnabled = true;
					}
					catch(NfcException)
					{
						ShowNfcDisabledSnackbar();
					}
				}
			}

			// Paired with UnregisterEvents in OnPause.
			ReadNfcViewModel.RegisterEvents();
		}


		public override void OnPause()
		{
			if(ReadNfcViewModel.IsNfcSupported)
				ReadNfcViewModel.DisableNfcListener();

			// Dismisses any NFC-off message left from this visit before the screen pauses.
			AndroidSystemHelper.DismissSnackbar(snackbar);
			ReadNfcViewModel.UnregisterEvents();

			base.OnPause();
		}


		public override void OnStop()
		{
			if(ReadNfcViewModel.IsNfcSupported && ReadingNFCAlreadyEnabled)
				ReadNfcViewModel.DisconnectNfc();

			base.OnStop();
		}


		public override void OnStart()
		{
			base.OnStart();

			// When the flag is clear, the full enable is left to OnResume.
			if(MainActivityStatus.IsResumed)
			{
				try
				{
					ReadNfcViewModel.EnableNfc();
					ReadingNFCAlreadyEnabled = true;
				}
				catch(NfcException)
				{
					ShowNfcDisabledSnackbar();
				}
			}
			else
				ReadingNFCAlreadyEnabled = false;
		}


		private void ShowNfcDisabledSnackbar()
		{
			// Holds the snackbar in a field so OnPause can dismiss it.
			snackbar = Snackbar
			  .Make(View, Resource.String.readnfc_nfc_is_turned_off, Snackbar.LengthLong)
			  .SetAction(Resource.String.app_settings, (v) => AndroidSystemHelper.OpenSettings(Activity));

			snackbar.Show();
		}
	}
}
