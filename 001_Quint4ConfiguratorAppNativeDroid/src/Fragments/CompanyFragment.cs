/*
 * Shows the about-us screen, pushed onto the back stack inside the main view model's content area.
 * The layout comes from the base fragment, and the legal text is read from a raw resource into a
 * TextView. While the screen is shown, the keyboard, the options menu and the drawer indicator are
 * hidden.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Quint4ConfiguratorAppNative.Droid.Utils;
using Quint4ConfiguratorAppNativeCore.ViewModels;
using System;
using System.IO;

namespace Quint4ConfiguratorAppNative.Droid.Fragments
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.main_content, addToBackStack: true)]
    [Register("CompanyFragment")]
    public class CompanyFragment : BaseFragment<CompanyViewModel>
    {
        #region Properties

        protected override int FragmentId { get { return Resource.Layout.CompanyFragment; } }

        protected override int TitleId { get { return Resource.String.about_us; } }

        #endregion

        #region Lifecyle Methods

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            AndroidSystemHelper.HideKeyboard(this.Activity);

            View view = base.OnCreateView(inflater, container, savedInstanceState);
            HasOptionsMenu = false;

            // The text is read again on every view creation, on the UI thread.
            view.FindViewById<TextView>(Resource.Id.company_legal_text).Text = ReadLegalText();

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            DrawerToggle.DrawerIndicatorEnabled = false;
            base.OnViewCreated(view, savedInstanceState);
        }
        #endregion

        #region Helping Methods
        private string ReadLegalText()
        {
            string text = string.Empty;
            // The using block disposes the reader and with it the raw resource stream;
            // StreamReader decodes as UTF-8 by default.
            using (var reader = new StreamReader(Resources.OpenRawResource(Resource.Raw.legal_text)))
            {
                text = reader.ReadToEnd();
            }
            return text;
        }
        #endregion
    }
}
