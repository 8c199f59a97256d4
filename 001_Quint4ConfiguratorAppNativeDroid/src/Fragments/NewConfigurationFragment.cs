/*
 * Screen for creating a configuration, placed in the main view model's content frame and not added
 * to the back stack. It inflates its own layout with MvvmCross bindings instead of using the base
 * inflation, then sets up a vertical list with dividers if the layout has one.
 */
using Android.Content;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Quint4ConfiguratorAppNativeCore.ViewModels;

namespace Quint4ConfiguratorAppNative.Droid.Fragments
{
	[MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.content_frame)]
	[Register(nameof(NewConfigurationFragment))]
	public class NewConfigurationFragment : BaseFragment<NewConfigurationViewModel>
	{
		/// <summary>
		/// Fixed tag, so the presenter caches this fragment under one name.
		/// </summary>
		public override string UniqueImmutableCacheTag => nameof(NewConfigurationFragment);


		protected override int TitleId => Resource.String.main_new_configuration;
		protected override int FragmentId => Resource.Layout.fragment_new_configuration;


		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			// A binding context must exist before BindingInflate can attach bindings.
			this.EnsureBindingContextIsSet(inflater);
			var view = this.BindingInflate(FragmentId, null);

			ViewModel = ViewModel;

			var recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.recyclerview);

			// The list is optional; a layout without this id is returned unchanged.
			if (recyclerView != null)
			{
				// Tells the list that its own size does not change with its content.
				recyclerView.HasFixedSize = true;
				var layoutManager = new LinearLayoutManager(Activity);
				recyclerView.SetLayoutManager(layoutManager);

				recyclerView.AddItemDecoration(new DividerItemDecoration(Activity, DividerItemDecoration.Vertical));
			}

			return view;
		}
	}
}
