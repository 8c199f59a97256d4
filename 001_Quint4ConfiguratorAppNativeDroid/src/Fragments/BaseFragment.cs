/*
 * Gives every screen fragment the same shell: it inflates the MvvmCross-bound layout named by
 * FragmentId and, for every fragment except MenuFragment, turns on the options menu. When that
 * layout has a toolbar, it makes the toolbar the activity's support action bar, sets the title
 * from TitleId and builds a drawer toggle tied to MainActivity's drawer. The toggle exists only
 * when a toolbar was found, so the configuration-change and activity-created hooks check _toolbar
 * before using it. The generic subclass adds a typed ViewModel property.
 */
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Support.V7.AppCompat;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Quint4ConfiguratorAppNative.Droid.Activities;
using Quint4ConfiguratorAppNative.Droid.Fragments.Interfaces;
using Quint4ConfiguratorAppNativeCore.ViewModels;

namespace Quint4ConfiguratorAppNative.Droid.Fragments
{

    public abstract class BaseFragment : MvxFragment, INavigationEventsListener
    {
        /// <summary>
        /// Subclasses must assign this for the info menu item handled in OnOptionsItemSelected to
        /// do anything; while it is null that item is reported as unhandled.
        /// </summary>
        protected BaseViewModel BaseViewModel;
		private Toolbar _toolbar;

        protected abstract int TitleId { get; }

		protected abstract int FragmentId { get; }

		public MvxActionBarDrawerToggle DrawerToggle { get; private set; }

		protected BaseFragment()
		{
			// Keeps the fragment instance across activity recreation, so fields such as _toolbar
			// and DrawerToggle persist with it.
			RetainInstance = true;
		}

	

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);


			// Inflates with no parent, so the layout's root gets no layout params from a
			// container.
			View view = this.BindingInflate(FragmentId, null);

			// The menu fragment gets neither an options menu nor a toolbar.
			if (!(this is MenuFragment)) {
                HasOptionsMenu = true;

                _toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
                if (_toolbar != null)
                {
                    var parentActivity = ((MainActivity)Activity);
                    parentActivity.SetSupportActionBar(_toolbar);
                    parentActivity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                    Activity.Title = Resources.GetString(TitleId);
                    // The toggle casts Activity to MainActivity a second time, so any fragment
                    // with a toolbar must be hosted by MainActivity.
                    DrawerToggle = new MvxActionBarDrawerToggle(Activity, ((MainActivity)Activity).DrawerLayout, Resource.String.openDrawer, Resource.String.closeDrawer);
                }
            }			

			return view;
		}

		public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);
			if (_toolbar != null)
			{
				DrawerToggle.OnConfigurationChanged(newConfig);
			}
		}

		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);
			if (_toolbar != null)
			{
				DrawerToggle.SyncState();
			}
		}

		public virtual void OnActionBarClickItem(int itemId)
		{         
		}

		/// <summary>
		/// Default back handling returns true; subclasses return false when they dealt with back
		/// themselves.
		/// </summary>
		public virtual bool OnNavigationBack()
		{
			return true;
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			inflater.Inflate(Resource.Menu.main_menu, menu);
			base.OnCreateOptionsMenu(menu, inflater);
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			// Returns false for any other item so subclasses or the activity can handle it.
			if (item.ItemId == Resource.Id.menu_info && BaseViewModel != null) {
				BaseViewModel.GoToCompanyInfo();
				return true;
			}

			return false;
		}
	}

	public abstract class BaseFragment<TViewModel> : BaseFragment where TViewModel : class, MvvmCross.ViewModels.IMvxViewModel
	{
		public new TViewModel ViewModel
		{
			get { return (TViewModel)base.ViewModel; }
			set { base.ViewModel = value; }
		}
	}
}
