/*
 * Pager adapter that turns a list of FragmentInfo entries into fragments. GetItem instantiates the
 * entry's fragment type by its Java class name and sets the entry's view model as its DataContext.
 * InstantiateItem and DestroyItem keep a map from position to the live fragment, so
 * getRegisteredFragment can return the fragment currently at a position.
 */
using Android.Content;
using Android.Support.V4.App;
using Android.Views;
using Java.Lang;
using MvvmCross.Droid.Support.V4;
using MvvmCross.ViewModels;
using System.Collections.Generic;
using System.Linq;

namespace Quint4ConfiguratorAppNative.Droid.Fragments.UIComponents
{
	class ViewPagerFragmentAdapter : FragmentPagerAdapter
	{
		private readonly Context context;
		/// <summary>
		/// Holds only the fragments the pager currently has instantiated; entries are removed in
		/// DestroyItem.
		/// </summary>
		private IDictionary<int, Fragment> registeredFragments = new Dictionary<int, Fragment>();


		public class FragmentInfo
		{
			public string Title { get; set; }
			public System.Type FragmentType { get; set; }
			public IMvxViewModel ViewModel { get; set; }
		}

		public IEnumerable<FragmentInfo> Fragments { get; private set; }


		public ViewPagerFragmentAdapter(FragmentManager fragmentManager, Context context, IEnumerable<FragmentInfo> fragments) : base(fragmentManager)
		{
			Fragments = fragments;
			this.context = context;
		}


		/// <summary>
		/// Enumerates Fragments each time it is read.
		/// </summary>
		public override int Count =>  Fragments.Count();


		public override Fragment GetItem(int position)
		{
			var fragment = Fragments.ElementAt(position);
			// Every entry's FragmentType must derive from MvxFragment, or this cast throws.
			var fragmentUI = (MvxFragment)Fragment.Instantiate(context, Class.FromType(fragment.FragmentType).Name);

			fragmentUI.DataContext = fragment.ViewModel;

			return fragmentUI;
		}


		public override ICharSequence GetPageTitleFormatted(int position)
		{
			return new Java.Lang.String(Fragments.ElementAt(position).Title);
		}


		public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
		{
			Fragment fragment = (Fragment)base.InstantiateItem(container, position);
			// The base call may return an existing fragment instead of a new one; either way it is
			// recorded for this position.
			registeredFragments[position] = fragment;

			return fragment;
		}


		public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object obj)
		{
			registeredFragments.Remove(position);
			base.DestroyItem(container, position, obj);
		}


		public Fragment getRegisteredFragment(int position)
		{
			// Returns null for a position that is not currently instantiated.
			return registeredFragments.TryGetValue(position, out var fragment) ? fragment : null;
		}
	}
}
