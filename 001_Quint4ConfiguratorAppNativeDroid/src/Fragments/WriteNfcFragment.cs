/*
 * Page for writing to NFC. Its public OnDisplay and OnHide set fragmentVisible, and
 * writingNFCAlreadyEnabled records whether EnableNfc succeeded. OnStart registers the view model's
 * listeners and enables NFC when the main activity is resumed and the page is visible. OnResume
 * and OnPause switch the listener only while visible. OnStop disconnects NFC if it was enabled and
 * unregisters the listeners. WriteNfcViewModel must be set before OnStart, since every lifecycle
 * step uses it.
 */
using System;
using Android.App;
using Android.Nfc;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Runtime;
using Android.Views;
using MvvmCross.Droid.Support.V4;
using Quint4ConfiguratorAppNative.Droid.Activities;
using Quint4ConfiguratorAppNative.Droid.Utils;
using Quint4ConfiguratorAppNativeCore.ViewModels;
using Quint4Configurator.Model;
using Quint4ConfiguratorAppNative.Droid.Fragments.Interfaces;

namespace Quint4ConfiguratorAppNative.Droid.Fragments
{
	public class WriteNfcFragment : MvxFragment
	{
		bool writingNFCAlreadyEnabled;
		bool fragmentVisible;

		public WriteNfcViewModel WriteNfcViewModel{get;set;}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate(Resource.Layout.FragmentWriteNfc, container, false);
		}

		public void OnDisplay()
		{
			fragmentVisible = true;

			EnableNfcListener();
		}

		public void OnHide()
		{
			fragmentVisible = false;

			DisableNfcListener();
		}
		
		public override void OnResume()
		{
			base.OnResume();

			if (fragmentVisible)
			{
				EnableNfcListener();
			}
		}

		public override void OnPause()
		{
			if (fragmentVisible)
			{
				DisableNfcListener();
			}

			base.OnPause();
		}

		public override void OnStop()
		{
			// Disconnects only when NFC is supported and EnableNfc succeeded earlier.
			if ((WriteNfcViewModel.IsNfcSupported) &&(writingNFCAlreadyEnabled))
			{
				WriteNfcViewModel.DisconnectNfc();
			}

			WriteNfcViewModel.UnregisterEventListeners();

			base.OnStop();
		}

		public override void OnStart()
		{
			base.OnStart();

			WriteNfcViewModel.RegisterEventListeners();

			// If the activity is not resumed or the page is hidden, the flag is cleared, so the
			// next EnableNfcListener goes through the full EnableNfc.
			if ((MainActivityStatus.IsResumed) && (fragmentVisible))
			{
				try
				{
					WriteNfcViewModel.EnableNfc();

					writingNFCAlreadyEnabled = true;
				}
				catch (NfcException)
				{
					ShowNfcDisabledMessage();
				}
			}
			else
			{
				writingNFCAlreadyEnabled = false;
			}
		}

		void ShowNfcDisabledMessage()
		{
			Snackbar.Make(View, Resource.String.NfcIsDeactivated, Snackbar.LengthLong).SetAction(Resource.String.GoToSettings, (v) =>
						{
							AndroidSystemHelper.OpenSettings(Activity);
						}).Show();
		}

		/// <summary>
		/// When NFC is off nothing happens. The first enable calls EnableNfc and sets the flag,
		/// later ones only turn the listener back on, and an NfcException shows the settings
		/// snackbar.
		/// </summary>
		void EnableNfcListener()
		{
			if (WriteNfcViewModel.IsNfcEnabled)
			{
				if (writingNFCAlreadyEnabled)
				{
					WriteNfcViewModel.EnableNfcListener();
				}   
				else
				{
					try
					{
						WriteNfcViewModel.EnableNfc();

						writingNFCAlreadyEnabled = true;
					} 
					catch (NfcException)
					{
						ShowNfcDisabledMessage();
					}
				}
			}
		}

		void DisableNfcListener()
		{
			if (WriteNfcViewModel.IsNfcEnabled)
			{
				WriteNfcViewModel.DisableNfcListener();

				// Cleared, so the next enable calls EnableNfc again rather than only the listener.
				writingNFCAlreadyEnabled = false;
			}
		}
	}
}
