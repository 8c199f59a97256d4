/*
 * Shows the privacy policy HTML, read from a raw resource, in a transparent WebView. The view
 * model's acceptance flag is loaded from preferences on view creation and written back whenever
 * the view model raises PrivacyPolicyAcceptanceChanged while the fragment is resumed.
 */
using System;
using System.IO;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Quint4ConfiguratorAppNative.Droid.Fragments.Interfaces;
using Quint4ConfiguratorAppNativeCore.ViewModels;
using Quint4ConfiguratorAppNativeCore.Utils;

namespace Quint4ConfiguratorAppNative.Droid.Fragments
{
    [MvxFragmentPresentationAttribute(typeof(MainViewModel), Resource.Id.content_frame, true)]
    [Register("PrivacyFragment")]
    public class PrivacyFragment : BaseFragment<PrivacyViewModel>
    {
        protected override int FragmentId => Resource.Layout.PrivacyFragment;
        protected override int TitleId    => Resource.String.TitlePrivacy;

        private WebView webView;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            this.BaseViewModel = this.ViewModel;
            // Without a stored preference the policy counts as accepted, since the default passed
            // is true.
            this.ViewModel.IsPolicyAccepted = PreferencesHelper.GetBoolean(Preference.PrivacyPolicyAccepted, true);

            this.SetupWebView(view);

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            this.DrawerToggle.DrawerIndicatorEnabled = false;
            base.OnViewCreated(view, savedInstanceState);
        }

        #region Webview

        private void SetupWebView(View view)
        {
            this.webView = view.FindViewById<WebView>(Resource.Id.webview);
            this.webView.SetBackgroundColor(Color.Transparent);

            // The whole policy text is passed as data with MIME type text/html.
            this.webView.LoadData(this.ReadPrivacyPolicy(), "text/html", null);
        }

        /// <summary>
        /// Reads the entire raw resource into one string; disposing the StreamReader also closes
        /// the resource stream.
        /// </summary>
        private string ReadPrivacyPolicy()
        {
            string content = String.Empty;
            using (StreamReader rawContent = new StreamReader(this.Resources.OpenRawResource(Resource.Raw.PrivacyPolicy)))
            {
                content = rawContent.ReadToEnd();
            }
            return content;
        }

        #endregion

        #region NavigationBack Delegation

        /// <summary>
        /// Subscribing here and unsubscribing in OnPause limits preference writes to the time the
        /// fragment is resumed.
        /// </summary>
        public override void OnResume()
        {
            this.ViewModel.PrivacyPolicyAcceptanceChanged += this.Fragment_PrivacyPolicyAcceptanceChanged;
            base.OnResume();
        }

        public override void OnPause()
        {
            this.ViewModel.PrivacyPolicyAcceptanceChanged -= this.Fragment_PrivacyPolicyAcceptanceChanged;
            base.OnPause();
        }

        #endregion

        #region Private events

        /// <summary>
        /// Stores the view model's current IsPolicyAccepted value; the event arguments are not
        /// used.
        /// </summary>
        private void Fragment_PrivacyPolicyAcceptanceChanged(object sender, EventArgs e)
        {
            PreferencesHelper.SetBoolean(Preference.PrivacyPolicyAccepted, this.ViewModel.IsPolicyAccepted);
        }

        #endregion
    }
}
