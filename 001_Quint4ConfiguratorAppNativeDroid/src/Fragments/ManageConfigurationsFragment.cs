/*
 * Lists the saved configurations in a recycler view and provides toolbar actions to delete the
 * checked ones or to open company info. The delete item's state follows the selection: the view
 * model raises ConfigurationCheckedChanged, the fragment invalidates the options menu, and
 * OnPrepareOptionsMenu enables or dims the item. A deletion shows a snackbar whose Undo action
 * asks the view model to restore the files. View-model events are subscribed in OnResume and
 * removed in OnPause, which also dismisses any open snackbar, and the list is reloaded on every
 * resume.
 */
namespace Quint4ConfiguratorAppNative.Droid.Fragments
{
    using System;
    using Android.App;
    using Android.Content;
    using Android.Graphics.Drawables;
    using Android.OS;
    using Android.Runtime;
    using Android.Support.Design.Widget;
    using Android.Support.V4.Content.Res;
    using Android.Support.V7.App;
    using Android.Support.V7.Widget;
    using Android.Views;
    using Android.Widget;
    using MvvmCross.Droid.Support.V7.RecyclerView;
    using MvvmCross.Platforms.Android.Presenters.Attributes;
    using Quint4ConfiguratorAppNative.Droid.Utils;
    using Quint4ConfiguratorAppNativeCore.ViewModels;
    using Quint4Configurator.Model;

    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame, true)]
    [Register(nameof(ManageConfigurationsFragment))]
    public class ManageConfigurationsFragment : BaseFragment<ManageConfigurationsViewModel>
    {
        /// <summary>
        /// Alpha on the 0–255 scale that Drawable.SetAlpha uses; 76/255 is about 30 percent opacity
        /// for the disabled delete icon.
        /// </summary>
        private const int OpacityIconInactiveDarkBackground = 76;

        /// <summary>
        /// Kept so OnPause can dismiss a pending undo snackbar. It stays null until the first
        /// delete.
        /// </summary>
        private Snackbar snackbar;

        protected override int FragmentId => Resource.Layout.fragment_manage;

        protected override int TitleId => Resource.String.MenuItemManageConfigurations;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // Without this flag Android never calls OnCreateOptionsMenu for this fragment.
            this.HasOptionsMenu = true;
            this.PrepareRecyclerView(view);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // Turns off the drawer indicator on the shared drawer toggle while this screen is
            // shown.
            this.DrawerToggle.DrawerIndicatorEnabled = false;
            base.OnViewCreated(view, savedInstanceState);
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // While a task is running no menu is inflated, so FindItem in OnPrepareOptionsMenu
            // returns null; that is why the null check there exists.
            if (!this.ViewModel.TaskInProgress)
            {
                inflater.Inflate(Resource.Menu.toolbar_manage_configurations, menu);
            }
        }

        public override void OnPrepareOptionsMenu(IMenu menu)
        {
            var deleteItem = menu.FindItem(Resource.Id.action_delete);
            if (deleteItem != null)
            {
                this.UpdateDeleteMenuItem(deleteItem);
            }

            base.OnPrepareOptionsMenu(menu);
        }

        private void UpdateDeleteMenuItem(IMenuItem deleteItem)
        {
            // The item is enabled only while at least one configuration is checked.
            deleteItem.SetEnabled(this.ViewModel.HasSelectedConfigurations);

            if (deleteItem.IsEnabled)
            {
                // A fresh drawable is loaded because the disabled branch changed the alpha of the
                // previous icon, and reloading restores full opacity.
                deleteItem.SetIcon(ResourcesCompat.GetDrawable(this.Resources, Resource.Drawable.ic_delete, null));
            }
            else
            {
                // Mutate gives this icon its own state, so lowering its alpha does not dim other
                // users of the same drawable resource.
                var icon = deleteItem.Icon.Mutate();
                icon.SetAlpha(OpacityIconInactiveDarkBackground);
                deleteItem.SetIcon(icon);
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Returns true for the log-in and delete items and false for anything else, so other
            // items go on to other handlers.
            bool consumed = false;

            if (item.ItemId == Resource.Id.action_log_in)
            {
                this.ViewModel.GoToCompanyInfo();
                consumed = true;
            }
            else if (item.ItemId == Resource.Id.action_delete)
            {
                // Pressing delete with nothing checked is still consumed but has no effect.
                if (this.ViewModel.HasSelectedConfigurations)
                {
                    try
                    {
                        this.ViewModel.DeleteSelectedConfigurations();
                    }
                    catch (PowerSupplyConfigurationException)
                    {
                        // A failed delete shows this toast, and the undo snackbar below is shown
                        // afterwards as well.
                        Toast.MakeText(this.Activity, this.GetString(Resource.String.Error_FileDeleteFailed), ToastLength.Short).Show();
                    }

                    this.snackbar = AndroidSystemHelper.CreateSnackbar(this.View, Resource.String.Notice_ItemDeleted, Snackbar.LengthShort, Resource.String.Message_Undo, v => this.UndoDelete());
                    this.snackbar.Show();

                    // Re-runs OnPrepareOptionsMenu so the delete item reflects the selection left
                    // after deleting.
                    this.Activity.InvalidateOptionsMenu();
                }

                consumed = true;
            }

            return consumed;
        }

        private void UndoDelete()
        {
            // A false result from the view model means the deleted files could not be restored.
            if (!this.ViewModel.UndoDelete())
            {
                Toast.MakeText(this.Activity, this.GetString(Resource.String.Error_UnableToUndo), ToastLength.Long).Show();
            }

            // The snackbar action can fire after the fragment has left its activity, so the menu
            // is refreshed only while one is attached.
            if (this.Activity != null)
            {
                this.Activity.InvalidateOptionsMenu();
            }
        }

        private void PrepareRecyclerView(View view)
        {
            MvxRecyclerView recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.configurations_list_view);

            if (recyclerView != null)
            {
                // Tells the RecyclerView that item changes do not change its own size, so it can
                // skip a full relayout.
                recyclerView.HasFixedSize = true;
                var layoutManager = new LinearLayoutManager(this.Activity);
                recyclerView.SetLayoutManager(layoutManager);
                recyclerView.AddItemDecoration(new DividerItemDecoration(this.Activity, LinearLayoutManager.Vertical));
            }
        }

        public override void OnResume()
        {
            // The list is reloaded on each resume, so changes made while the fragment was paused
            // appear. Subscribing here and unsubscribing in OnPause keeps exactly one handler per
            // event across pause and resume cycles.
            this.ViewModel.ReloadList();
            this.ViewModel.ConfigurationCheckedChanged += this.Fragment_ConfigurationCheckedChanged;
            this.ViewModel.EditButtonPressed += this.Fragment_ShowEditDialog;
            base.OnResume();
        }

        public override void OnPause()
        {
            this.ViewModel.ConfigurationCheckedChanged -= this.Fragment_ConfigurationCheckedChanged;
            this.ViewModel.EditButtonPressed -= this.Fragment_ShowEditDialog;
            // Passes the field to the helper even if no delete has happened yet, in which case it
            // is null.
            AndroidSystemHelper.DismissSnackbar(this.snackbar);
            base.OnPause();
        }

        /// <summary>
        /// A checkbox change affects whether delete is allowed, so the menu is rebuilt through
        /// OnPrepareOptionsMenu.
        /// </summary>
        private void Fragment_ConfigurationCheckedChanged(object sender, EventArgs e)
        {
            this.Activity.InvalidateOptionsMenu();
        }

        private void Fragment_ShowEditDialog(object sender, EventArgs e)
        {
            this.ViewModel.ShowEditDialog();
        }
    }
}
