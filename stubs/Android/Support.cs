// Stand-in of the Android platform written for this project: the support, app-compat and design libraries' widgets.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Host;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace Android.Support.V7.App
{
    /// <summary>Adds the support action bar: a toolbar of the layout that shows the title, the home button and the options menu.</summary>
    public class AppCompatActivity : FragmentActivity
    {
        public AppCompatActivity()
        {
        }

        protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ActionBar SupportActionBar { get; private set; }

        internal Toolbar ActionBarToolbar { get; private set; }

        public void SetSupportActionBar(Toolbar toolbar)
        {
            ActionBarToolbar = toolbar;
            SupportActionBar = toolbar == null ? null : new ToolbarActionBar(toolbar);
            if (toolbar != null)
            {
                toolbar.Title = Title;
            }

            InvalidateOptionsMenu();
        }

        public void SupportInvalidateOptionsMenu() => InvalidateOptionsMenu();

        internal override void OnTitleChanged()
        {
            if (SupportActionBar != null)
            {
                SupportActionBar.Title = Title;
            }
        }
    }

    public abstract class ActionBar : Java.Lang.Object
    {
        public abstract string Title { get; set; }

        public abstract void SetDisplayHomeAsUpEnabled(bool showHomeAsUp);

        public abstract void SetHomeButtonEnabled(bool enabled);

        public abstract void SetDisplayShowTitleEnabled(bool showTitle);
    }

    internal sealed class ToolbarActionBar : ActionBar
    {
        private readonly Toolbar toolbar;

        public ToolbarActionBar(Toolbar toolbar)
        {
            this.toolbar = toolbar;
        }

        public override string Title
        {
            get => toolbar.Title;
            set => toolbar.Title = value;
        }

        public override void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => toolbar.HomeButton = showHomeAsUp;

        /// <summary>
        /// In this stub enabling the home button also shows it, and passing false hides it even
        /// after SetDisplayHomeAsUpEnabled(true); on Android this call alone shows no up indicator,
        /// which is SetDisplayHomeAsUpEnabled's job.
        /// </summary>
        public override void SetHomeButtonEnabled(bool enabled) => toolbar.HomeButton = enabled;

        /// <summary>
        /// Empty here, so the title always stays on the toolbar; on Android passing false hides it.
        /// </summary>
        public override void SetDisplayShowTitleEnabled(bool showTitle)
        {
        }
    }

    /// <summary>Ties the drawer to the home button's indicator. The home button itself reaches the activity's OnOptionsItemSelected.</summary>
    public class ActionBarDrawerToggle : Java.Lang.Object, DrawerLayout.IDrawerListener
    {
        private readonly DrawerLayout drawerLayout;

        /// <summary>
        /// The activity and both description resources are ignored in this stub; the support
        /// library uses them for the indicator and its accessibility descriptions.
        /// </summary>
        public ActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, int openDrawerContentDescRes, int closeDrawerContentDescRes)
        {
            this.drawerLayout = drawerLayout;
        }

        /// <summary>
        /// The toolbar is ignored: on Android this constructor makes the toolbar's navigation
        /// button toggle the drawer by itself, while here the drawer only toggles when the activity
        /// passes the home item on to OnOptionsItemSelected.
        /// </summary>
        public ActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, Toolbar toolbar, int openDrawerContentDescRes, int closeDrawerContentDescRes)
            : this(activity, drawerLayout, openDrawerContentDescRes, closeDrawerContentDescRes)
        {
        }

        public bool DrawerIndicatorEnabled { get; set; } = true;

        /// <summary>
        /// Empty here; on Android it sets the indicator to match whether the drawer is open.
        /// </summary>
        public void SyncState()
        {
        }

        public void OnConfigurationChanged(Configuration newConfig)
        {
        }

        public bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item?.ItemId != Android.Resource.Id.Home || !DrawerIndicatorEnabled || drawerLayout == null)
            {
                return false;
            }

            // Opens or closes the start drawer without looking at the lock mode, unlike the
            // support library, which leaves a drawer locked open or locked closed as it is.
            if (drawerLayout.IsDrawerOpen(Android.Support.V4.View.GravityCompat.Start))
            {
                drawerLayout.CloseDrawer(Android.Support.V4.View.GravityCompat.Start);
            }
            else
            {
                drawerLayout.OpenDrawer(Android.Support.V4.View.GravityCompat.Start);
            }

            return true;
        }

        /// <summary>
        /// The drawer callbacks are empty here; on Android they move the indicator between its
        /// drawer and arrow shapes.
        /// </summary>
        public virtual void OnDrawerOpened(View drawerView)
        {
        }

        public virtual void OnDrawerClosed(View drawerView)
        {
        }

        public virtual void OnDrawerSlide(View drawerView, float slideOffset)
        {
        }

        public virtual void OnDrawerStateChanged(int newState)
        {
        }
    }
}

namespace Android.Support.V7.Widget
{
    public class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context)
        {
        }

        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Title = Inflation.Text(context, attrs, "title");
        }

        public string Title { get; set; }

        public string Subtitle { get; set; }

        internal bool HomeButton { get; set; }
    }

    public class SwitchCompat : CompoundButton
    {
        public SwitchCompat(Context context) : base(context)
        {
        }

        public SwitchCompat(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class CardView : FrameLayout
    {
        public CardView(Context context) : base(context)
        {
        }

        public CardView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    /// <summary>
    /// Lays out every item of its adapter (it has room for all) on the main looper after the adapter or its data
    /// change, reusing view holders by view type. Without a layout manager nothing is laid out, as on the platform.
    /// </summary>
    public class RecyclerView : ViewGroup
    {
        private readonly List<ViewHolder> holders = new List<ViewHolder>();
        private Adapter adapter;
        private LayoutManager layoutManager;
        private bool layoutPosted;
        private bool inLayout;

        public RecyclerView(Context context) : base(context)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool HasFixedSize { get; set; }

        internal IReadOnlyList<ViewHolder> Holders => holders;

        public Adapter GetAdapter() => adapter;

        public virtual void SetAdapter(Adapter newAdapter)
        {
            if (adapter != null)
            {
                adapter.Changed -= RequestLayout;
                adapter.OnDetachedFromRecyclerView(this);
                foreach (var holder in holders)
                {
                    RemoveView(holder.ItemView);
                    adapter.OnViewRecycled(holder);
                }

                holders.Clear();
            }

            adapter = newAdapter;
            if (adapter != null)
            {
                adapter.Changed += RequestLayout;
                adapter.OnAttachedToRecyclerView(this);
            }

            RequestLayout();
        }

        public LayoutManager GetLayoutManager() => layoutManager;

        public void SetLayoutManager(LayoutManager layout)
        {
            layoutManager = layout;
            RequestLayout();
        }

        /// <summary>
        /// Decorations are dropped in this stub; on Android they draw dividers or offsets around
        /// items.
        /// </summary>
        public void AddItemDecoration(ItemDecoration decor)
        {
        }

        public ViewHolder FindViewHolderForAdapterPosition(int position) => holders.FirstOrDefault(h => h.AdapterPosition == position);

        public override void RequestLayout()
        {
            if (IsAttachedToWindow && !layoutPosted && !inLayout)
            {
                layoutPosted = true;
                Post(LayoutChildren);
            }
        }

        protected override void OnAttachedToWindow() => RequestLayout();

        internal void EnsureLayout()
        {
            if (layoutPosted)
            {
                LayoutChildren();
            }
        }

        private void LayoutChildren()
        {
            layoutPosted = false;
            if (!IsAttachedToWindow)
            {
                return;
            }

            inLayout = true;
            try
            {
                var old = holders.ToList();
                holders.Clear();
                var count = adapter != null && layoutManager != null ? adapter.ItemCount : 0;
                for (var position = 0; position < count; position++)
                {
                    var type = adapter.GetItemViewType(position);
                    var holder = old.FirstOrDefault(h => h.ItemViewType == type);
                    if (holder != null)
                    {
                        old.Remove(holder);
                    }
                    else
                    {
                        holder = adapter.OnCreateViewHolder(this, type);
                        holder.ItemViewType = type;
                    }

                    holder.Position = position;
                    adapter.OnBindViewHolder(holder, position);
                    holders.Add(holder);
                }

                foreach (var holder in old)
                {
                    RemoveView(holder.ItemView);
                    adapter?.OnViewDetachedFromWindow(holder);
                    adapter?.OnViewRecycled(holder);
                    holder.Position = -1;
                }

                for (var i = 0; i < holders.Count; i++)
                {
                    var holder = holders[i];
                    if (holder.ItemView.Parent != this)
                    {
                        AddView(holder.ItemView, i);
                        adapter.OnViewAttachedToWindow(holder);
                    }
                    else if (IndexOfChild(holder.ItemView) != i)
                    {
                        RemoveView(holder.ItemView);
                        AddView(holder.ItemView, i);
                    }
                }
            }
            finally
            {
                inLayout = false;
            }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal event Action Changed;

            public abstract int ItemCount { get; }

            public bool HasStableIds { get; set; }

            public virtual long GetItemId(int position) => -1;

            public virtual int GetItemViewType(int position) => 0;

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public virtual void OnViewRecycled(Java.Lang.Object holder)
            {
            }

            public virtual void OnViewAttachedToWindow(Java.Lang.Object holder)
            {
            }

            public virtual void OnViewDetachedFromWindow(Java.Lang.Object holder)
            {
            }

            public virtual void OnAttachedToRecyclerView(RecyclerView recyclerView)
            {
            }

            public virtual void OnDetachedFromRecyclerView(RecyclerView recyclerView)
            {
            }

            public void NotifyDataSetChanged() => Changed?.Invoke();

            public void NotifyItemChanged(int position) => Changed?.Invoke();

            public void NotifyItemInserted(int position) => Changed?.Invoke();

            public void NotifyItemRemoved(int position) => Changed?.Invoke();

            public void NotifyItemMoved(int fromPosition, int toPosition) => Changed?.Invoke();

            public void NotifyItemRangeChanged(int positionStart, int itemCount) => Changed?.Invoke();

            public void NotifyItemRangeInserted(int positionStart, int itemCount) => Changed?.Invoke();

            public void NotifyItemRangeRemoved(int positionStart, int itemCount) => Changed?.Invoke();
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView)
            {
                ItemView = itemView ?? throw new IllegalArgumentException("itemView may not be null");
            }

            public View ItemView { get; }

            public int AdapterPosition => Position;

            public int LayoutPosition => Position;

            public int ItemViewType { get; internal set; }

            internal int Position { get; set; } = -1;
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
        }

        public abstract class ItemDecoration : Java.Lang.Object
        {
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayoutManager(Context context) : this(context, Vertical, false)
        {
        }

        /// <summary>
        /// The reverse flag is ignored and the orientation is only stored: this RecyclerView lays
        /// items out the same way whatever the manager says, while on Android the manager decides
        /// direction and order.
        /// </summary>
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout)
        {
            Orientation = orientation;
        }

        public int Orientation { get; set; }
    }

    public class DividerItemDecoration : RecyclerView.ItemDecoration
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public DividerItemDecoration(Context context, int orientation)
        {
        }
    }
}

namespace Android.Support.V4.View
{
    public static class GravityCompat
    {
        public const int Start = 8388611;
        public const int End = 8388613;
    }

    public abstract class PagerAdapter : Java.Lang.Object
    {
        internal event Action Changed;

        public abstract int Count { get; }

        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) => throw new UnsupportedOperationException("Required method instantiateItem was not overridden");

        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object obj) => throw new UnsupportedOperationException("Required method destroyItem was not overridden");

        public abstract bool IsViewFromObject(Android.Views.View view, Java.Lang.Object obj);

        public virtual void StartUpdate(ViewGroup container)
        {
        }

        public virtual void FinishUpdate(ViewGroup container)
        {
        }

        public virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object obj)
        {
        }

        public virtual ICharSequence GetPageTitleFormatted(int position) => null;

        public void NotifyDataSetChanged() => Changed?.Invoke();
    }

    /// <summary>
    /// Declared in this namespace, so a catch of Java.Lang.UnsupportedOperationException, the type
    /// the platform's PagerAdapter throws, does not catch it.
    /// </summary>
    public class UnsupportedOperationException : RuntimeException
    {
        public UnsupportedOperationException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Shows one page of its adapter. Pages within OffscreenPageLimit of the current one are instantiated on the
    /// main looper once the pager is on screen; a TabLayout set up with it switches pages (command select).
    /// </summary>
    public class ViewPager : ViewGroup
    {
        private readonly List<(int Position, Java.Lang.Object Item)> items = new List<(int, Java.Lang.Object)>();
        private PagerAdapter adapter;
        private int current;
        private int offscreenPageLimit = 1;
        private bool populatePosted;

        public ViewPager(Context context) : base(context)
        {
        }

        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter != null)
                {
                    adapter.Changed -= RequestPopulate;
                    adapter.StartUpdate(this);
                    items.ForEach(i => adapter.DestroyItem(this, i.Position, i.Item));
                    adapter.FinishUpdate(this);
                    items.Clear();
                }

                adapter = value;
                current = 0;
                if (adapter != null)
                {
                    adapter.Changed += RequestPopulate;
                }

                RequestPopulate();
            }
        }

        public int CurrentItem
        {
            get => current;
            set => SetCurrentItem(value, true);
        }

        public int OffscreenPageLimit
        {
            get => offscreenPageLimit;
            set
            {
                offscreenPageLimit = System.Math.Max(1, value);
                RequestPopulate();
            }
        }

        public void SetCurrentItem(int item, bool smoothScroll)
        {
            item = System.Math.Max(0, System.Math.Min(item, (adapter?.Count ?? 1) - 1));
            if (item != current)
            {
                current = item;
                if (IsAttachedToWindow)
                {
                    Populate();
                }

                PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
            }
        }

        internal override bool IsChildShown(Android.Views.View child)
        {
            var page = items.FirstOrDefault(i => i.Position == current).Item;
            return page != null && adapter.IsViewFromObject(child, page);
        }

        protected override void OnAttachedToWindow() => RequestPopulate();

        private void RequestPopulate()
        {
            if (IsAttachedToWindow && !populatePosted)
            {
                populatePosted = true;
                Post(Populate);
            }
        }

        private void Populate()
        {
            populatePosted = false;
            if (adapter == null || !IsAttachedToWindow)
            {
                return;
            }

            var count = adapter.Count;
            current = System.Math.Max(0, System.Math.Min(current, count - 1));
            adapter.StartUpdate(this);
            foreach (var item in items.Where(i => System.Math.Abs(i.Position - current) > offscreenPageLimit || i.Position >= count).ToList())
            {
                adapter.DestroyItem(this, item.Position, item.Item);
                items.Remove(item);
            }

            for (var position = System.Math.Max(0, current - offscreenPageLimit); position < System.Math.Min(count, current + offscreenPageLimit + 1); position++)
            {
                if (!items.Any(i => i.Position == position))
                {
                    items.Add((position, adapter.InstantiateItem(this, position)));
                }
            }

            var primary = items.FirstOrDefault(i => i.Position == current).Item;
            adapter.SetPrimaryItem(this, current, primary);
            adapter.FinishUpdate(this);
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }
    }
}

namespace Android.Support.V4.Widget
{
    /// <summary>Its drawer panes are the children with a layout_gravity of start, left, end or right; a closed pane is not shown.</summary>
    public class DrawerLayout : ViewGroup
    {
        public const int LockModeUnlocked = 0;
        public const int LockModeLockedClosed = 1;
        public const int LockModeLockedOpen = 2;

        private readonly List<IDrawerListener> listeners = new List<IDrawerListener>();
        private readonly HashSet<Android.Views.View> open = new HashSet<Android.Views.View>();

        public DrawerLayout(Context context) : base(context)
        {
        }

        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int DrawerLockMode { get; private set; }

        public void AddDrawerListener(IDrawerListener listener) => listeners.Add(listener);

        public void RemoveDrawerListener(IDrawerListener listener) => listeners.Remove(listener);

        /// <summary>
        /// Only LockModeLockedClosed acts at once here; on Android LockModeLockedOpen also opens
        /// the drawers. This stub keeps one mode for all drawers, where the support library keeps
        /// one per side.
        /// </summary>
        public void SetDrawerLockMode(int lockMode)
        {
            DrawerLockMode = lockMode;
            if (lockMode == LockModeLockedClosed)
            {
                CloseDrawers();
            }
        }

        public void OpenDrawer(int gravity) => OpenDrawer(FindDrawer(gravity) ?? throw new IllegalArgumentException("No drawer view found with gravity " + GravityName(gravity)));

        /// <summary>
        /// Opens at once and calls OnDrawerOpened right away; on Android the drawer animates first,
        /// and listeners also get OnDrawerSlide and OnDrawerStateChanged, which this stub never
        /// calls.
        /// </summary>
        public void OpenDrawer(Android.Views.View drawerView)
        {
            if (open.Add(drawerView))
            {
                listeners.ToList().ForEach(l => l.OnDrawerOpened(drawerView));
            }
        }

        public void CloseDrawer(int gravity) => CloseDrawer(FindDrawer(gravity) ?? throw new IllegalArgumentException("No drawer view found with gravity " + GravityName(gravity)));

        public void CloseDrawer(Android.Views.View drawerView)
        {
            if (open.Remove(drawerView))
            {
                listeners.ToList().ForEach(l => l.OnDrawerClosed(drawerView));
            }
        }

        public void CloseDrawers() => open.ToList().ForEach(CloseDrawer);

        public bool IsDrawerOpen(int gravity)
        {
            var drawer = FindDrawer(gravity);
            return drawer != null && open.Contains(drawer);
        }

        public bool IsDrawerOpen(Android.Views.View drawer) => open.Contains(drawer);

        public bool IsDrawerVisible(int gravity) => IsDrawerOpen(gravity);

        internal override bool IsChildShown(Android.Views.View child) => IsDrawer(child) ? open.Contains(child) : base.IsChildShown(child);

        internal static bool IsDrawer(Android.Views.View view) => Side(view) != null;

        private static string Side(Android.Views.View view)
        {
            var gravity = view.LayoutGravity ?? string.Empty;
            return gravity.Contains("start") || gravity.Contains("left") ? "start" : gravity.Contains("end") || gravity.Contains("right") ? "end" : null;
        }

        private static string GravityName(int gravity) => gravity == Android.Support.V4.View.GravityCompat.Start || gravity == 3 ? "LEFT" : "RIGHT";

        private Android.Views.View FindDrawer(int gravity) => Children.FirstOrDefault(c => Side(c) == (gravity == Android.Support.V4.View.GravityCompat.End || gravity == 5 ? "end" : "start"));

        public interface IDrawerListener
        {
            void OnDrawerClosed(Android.Views.View drawerView);

            void OnDrawerOpened(Android.Views.View drawerView);

            void OnDrawerSlide(Android.Views.View drawerView, float slideOffset);

            void OnDrawerStateChanged(int newState);
        }
    }

    public class NestedScrollView : FrameLayout
    {
        public NestedScrollView(Context context) : base(context)
        {
        }

        public NestedScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}

namespace Android.Support.V4.Content
{
    /// <summary>Hands out content URIs for files under the roots of the provider's paths XML (manifest meta-data FILE_PROVIDER_PATHS).</summary>
    public class FileProvider : Java.Lang.Object
    {
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) => Phone.Current.FileProviderUri(authority, file);
    }
}

namespace Android.Support.V4.Content.Res
{
    public static class ResourcesCompat
    {
        public static Drawable GetDrawable(Resources res, int id, Resources.Theme theme) => res.GetDrawable(id, theme);
    }
}

namespace Android.Support.Design.Widget
{
    public class CoordinatorLayout : ViewGroup
    {
        public CoordinatorLayout(Context context) : base(context)
        {
        }

        public CoordinatorLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        internal override bool Stacks => true;
    }

    public class FloatingActionButton : ImageButton
    {
        public FloatingActionButton(Context context) : base(context)
        {
        }

        public FloatingActionButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    /// <summary>An edit field's frame: a floating hint and an error line (shown while ErrorEnabled and not empty).</summary>
    public class TextInputLayout : LinearLayout
    {
        private string error;
        private string hint;
        private bool errorEnabled;

        public TextInputLayout(Context context) : base(context)
        {
        }

        public TextInputLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            hint = Inflation.Text(context, attrs, "hint");
            errorEnabled = Inflation.Value(attrs, "errorEnabled") == "true";
        }

        public string Error
        {
            get => errorEnabled ? error : null;
            set
            {
                error = value;
                if (!string.IsNullOrEmpty(value))
                {
                    errorEnabled = true;
                }
            }
        }

        public bool ErrorEnabled
        {
            get => errorEnabled;
            set
            {
                errorEnabled = value;
                if (!value)
                {
                    error = null;
                }
            }
        }

        public string Hint
        {
            get => hint ?? EditText?.Hint;
            set => hint = value;
        }

        public EditText EditText => Find<EditText>(this);

        /// <summary>
        /// Empty here; on Android it restyles the error text.
        /// </summary>
        public void SetErrorTextAppearance(int resId)
        {
        }

        private static T Find<T>(Android.Views.View view) where T : Android.Views.View => view as T ?? view.Children.Select(Find<T>).FirstOrDefault(v => v != null);
    }

    public class NavigationView : FrameLayout
    {
        private readonly Android.Views.Menu items = new Android.Views.Menu();
        private IOnNavigationItemSelectedListener listener;

        public NavigationView(Context context) : base(context)
        {
        }

        public NavigationView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var menu = Inflation.Value(attrs, "menu");
            if (menu != null)
            {
                InflateMenu(Phone.Current.ResourceId(menu));
            }

            var header = Inflation.Value(attrs, "headerLayout");
            if (header != null)
            {
                LayoutInflater.From(context).Inflate(Phone.Current.ResourceId(header), this, true);
            }
        }

        public event EventHandler<NavigationItemSelectedEventArgs> NavigationItemSelected;

        public IMenu Menu => items;

        internal Android.Views.Menu Items => items;

        public void InflateMenu(int resId) => Inflation.InflateMenu(Context, resId, items);

        public void SetNavigationItemSelectedListener(IOnNavigationItemSelectedListener listener) => this.listener = listener;

        internal void Select(IMenuItem item)
        {
            listener?.OnNavigationItemSelected(item);
            NavigationItemSelected?.Invoke(this, new NavigationItemSelectedEventArgs(item));
        }

        public interface IOnNavigationItemSelectedListener
        {
            bool OnNavigationItemSelected(IMenuItem menuItem);
        }

        public class NavigationItemSelectedEventArgs : EventArgs
        {
            public NavigationItemSelectedEventArgs(IMenuItem menuItem)
            {
                MenuItem = menuItem;
            }

            public IMenuItem MenuItem { get; }
        }
    }

    /// <summary>Tabs from a view pager's page titles; selecting a tab (command select) shows that page.</summary>
    public class TabLayout : HorizontalScrollView
    {
        private readonly List<Tab> tabs = new List<Tab>();
        private Android.Support.V4.View.ViewPager pager;
        private int selected;

        public TabLayout(Context context) : base(context)
        {
        }

        public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int TabCount => Tabs.Count;

        public int SelectedTabPosition => pager?.CurrentItem ?? selected;

        internal IReadOnlyList<Tab> Tabs
        {
            get
            {
                if (pager?.Adapter != null && pager.Adapter.Count != tabs.Count)
                {
                    tabs.Clear();
                    for (var i = 0; i < pager.Adapter.Count; i++)
                    {
                        tabs.Add(new Tab(this, i, pager.Adapter.GetPageTitleFormatted(i)?.ToString()));
                    }
                }

                return tabs;
            }
        }

        public Tab GetTabAt(int index) => index >= 0 && index < TabCount ? Tabs[index] : null;

        public void SetupWithViewPager(Android.Support.V4.View.ViewPager viewPager)
        {
            pager = viewPager;
            tabs.Clear();
        }

        internal void SelectTab(int position)
        {
            selected = position;
            if (pager != null)
            {
                pager.CurrentItem = position;
            }
        }

        public sealed class Tab : Java.Lang.Object
        {
            private readonly TabLayout parent;

            internal Tab(TabLayout parent, int position, string text)
            {
                this.parent = parent;
                Position = position;
                Text = text;
            }

            public int Position { get; }

            public string Text { get; set; }

            public bool IsSelected => parent.SelectedTabPosition == Position;

            public void Select() => parent.SelectTab(Position);
        }
    }

    /// <summary>A message at the bottom of the screen with an optional action (command snackbar). One is shown at a time; it stays until dismissed, replaced, acted on or until its view leaves the screen.</summary>
    public class Snackbar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2;
        public const int LengthShort = -1;
        public const int LengthLong = 0;

        private readonly TextView message;
        private readonly Button actionButton;
        private Action<Android.Views.View> action;

        private Snackbar(ViewGroup parent, string text, int duration)
        {
            Parent = parent;
            Duration = duration;
            var layout = new LinearLayout(parent.Context);
            message = new TextView(parent.Context) { Id = Phone.Current.AppId("snackbar_text"), Text = text };
            actionButton = new Button(parent.Context) { Id = Phone.Current.AppId("snackbar_action"), Visibility = ViewStates.Gone };
            layout.AddView(message);
            layout.AddView(actionButton);
            View = layout;
        }

        public Android.Views.View View { get; }

        /// <summary>
        /// Stored only: no snackbar times out in this stub, while on Android LengthShort and
        /// LengthLong hide it after a few seconds.
        /// </summary>
        public int Duration { get; set; }

        /// <summary>
        /// Same as IsShownOrQueued because nothing queues here; on Android IsShown is false for a
        /// snackbar still waiting behind another.
        /// </summary>
        public bool IsShown => IsShownOrQueued;

        public bool IsShownOrQueued => Phone.Current.CurrentSnackbar == this && Parent.IsAttachedToWindow;

        internal ViewGroup Parent { get; }

        internal string Text => message.Text;

        internal string ActionText => actionButton.Visibility == ViewStates.Visible ? actionButton.Text : null;

        public static Snackbar Make(Android.Views.View view, string text, int duration) =>
            new Snackbar(FindSuitableParent(view) ?? throw new IllegalArgumentException("No suitable parent found from the given view. Please provide a valid view."), text, duration);

        public static Snackbar Make(Android.Views.View view, int resId, int duration) => Make(view, Phone.Current.Resources.GetString(resId), duration);

        public Snackbar SetAction(int resId, Action<Android.Views.View> listener) => SetAction(Phone.Current.Resources.GetString(resId), listener);

        public Snackbar SetAction(string text, Action<Android.Views.View> listener)
        {
            action = listener;
            actionButton.Text = text;
            actionButton.Visibility = string.IsNullOrEmpty(text) || listener == null ? ViewStates.Gone : ViewStates.Visible;
            return this;
        }

        public Snackbar SetText(string text)
        {
            message.Text = text;
            return this;
        }

        public Snackbar SetDuration(int duration)
        {
            Duration = duration;
            return this;
        }

        /// <summary>
        /// Replaces the current snackbar at once, with no queue or animation; on Android the one
        /// already showing is dismissed first and the new one slides in.
        /// </summary>
        public void Show() => Phone.Current.CurrentSnackbar = this;

        public void Dismiss()
        {
            if (Phone.Current.CurrentSnackbar == this)
            {
                Phone.Current.CurrentSnackbar = null;
            }
        }

        /// <summary>Taps the action: its listener runs, then the snackbar is dismissed.</summary>
        internal void Act()
        {
            action(actionButton);
            Dismiss();
        }

        private static ViewGroup FindSuitableParent(Android.Views.View view)
        {
            ViewGroup fallback = null;
            while (view != null)
            {
                if (view is CoordinatorLayout coordinator)
                {
                    return coordinator;
                }

                if (view is FrameLayout frame)
                {
                    if (frame.Id == Android.Resource.Id.Content)
                    {
                        return frame;
                    }

                    fallback = frame;
                }

                view = view.Parent as Android.Views.View;
            }

            return fallback;
        }
    }
}
