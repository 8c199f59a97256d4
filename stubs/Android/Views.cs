// Stand-in of the Android platform written for this project: views, view groups, the layout inflater, menus and windows.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Host;
using Android.OS;
using Android.Util;
using Java.Lang;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    [Flags]
    public enum SoftInput
    {
        StateUnspecified = 0,
        StateUnchanged = 1,
        StateHidden = 2,
        StateAlwaysHidden = 3,
        StateVisible = 4,
        StateAlwaysVisible = 5,
        AdjustResize = 16,
        AdjustPan = 32,
    }

    public class ContextThemeWrapper : ContextWrapper
    {
    }

    public interface IViewParent
    {
        IViewParent Parent { get; }
    }

    public class InflateException : Android.Util.AndroidRuntimeException
    {
        public InflateException(string message) : base(message)
        {
        }
    }

    public class CalledFromWrongThreadException : Android.Util.AndroidRuntimeException
    {
        public CalledFromWrongThreadException() : base("Only the original thread that created a view hierarchy can touch its views.")
        {
        }
    }

    /// <summary>A window's token: the view tree that is on the screen.</summary>
    internal sealed class WindowToken : Java.Lang.Object, IBinder
    {
    }

    public class View : Java.Lang.Object
    {
        internal const string AndroidNs = "http://schemas.android.com/apk/res/android";

        private ViewStates visibility;
        private bool enabled = true;
        private ViewTreeObserver observer;
        private IOnClickListener clickListener;

        public View(Context context)
        {
            Context = context;
        }

        /// <summary>Reads id, visibility, enabled, clickable, contentDescription and layout_gravity.</summary>
        public View(Context context, IAttributeSet attrs) : this(context)
        {
            Attributes = attrs;
            Id = Inflation.Id(attrs, "id");
            visibility = Inflation.Value(attrs, "visibility") switch
            {
                "invisible" => ViewStates.Invisible,
                "gone" => ViewStates.Gone,
                _ => ViewStates.Visible,
            };
            enabled = Inflation.Value(attrs, "enabled") != "false";
            Clickable = Inflation.Value(attrs, "clickable") == "true";
            ContentDescription = Inflation.Text(context, attrs, "contentDescription");
            LayoutGravity = Inflation.Value(attrs, "layout_gravity");
            FillsParent = new[] { "layout_width", "layout_height" }.All(a => Inflation.Value(attrs, a) is "match_parent" or "fill_parent");
            Opaque = Inflation.IsOpaque(Inflation.Value(attrs, "background"));
        }

        public event EventHandler Click;

        public event EventHandler<LongClickEventArgs> LongClick;

        public Context Context { get; }

        public int Id { get; set; }

        public IViewParent Parent { get; internal set; }

        public bool Clickable { get; set; }

        public float Alpha { get; set; } = 1;

        public float TranslationX { get; set; }

        public float TranslationY { get; set; }

        public int Width { get; internal set; }

        public int Height { get; internal set; }

        public string ContentDescription { get; set; }

        public Java.Lang.Object Tag { get; set; }

        public ViewStates Visibility
        {
            get => visibility;
            set
            {
                CheckThread();
                visibility = value;
            }
        }

        public bool Enabled
        {
            get => enabled;
            set
            {
                CheckThread();
                enabled = value;
            }
        }

        public bool IsAttachedToWindow => Window != null;

        /// <summary>Visible itself and in every parent up to an attached window root.</summary>
        public bool IsShown
        {
            get
            {
                View view = this;
                while (view != null && view.visibility == ViewStates.Visible)
                {
                    if (!(view.Parent is ViewGroup parent))
                    {
                        return view.Window != null && view.Window.Root == view;
                    }

                    if (!parent.IsChildShown(view))
                    {
                        return false;
                    }

                    view = parent;
                }

                return false;
            }
        }

        public View RootView => Parent is View parent ? parent.RootView : this;

        public IBinder WindowToken => Window?.Token;

        public ViewTreeObserver ViewTreeObserver => observer ??= new ViewTreeObserver();

        public Color? BackgroundColor { get; private set; }

        internal IAttributeSet Attributes { get; }

        internal string LayoutGravity { get; }

        /// <summary>Has an opaque background and fills its parent: it covers what lies under it in a frame.</summary>
        internal bool Opaque { get; private set; }

        internal bool FillsParent { get; }

        internal bool Covers => visibility == ViewStates.Visible && FillsParent && (Opaque || Children.Any(c => c.Covers));

        internal ViewWindow Window { get; private set; }

        internal ViewTreeObserver Observer => observer;

        internal virtual bool HasClickHandler => Click != null || clickListener != null;

        public void SetOnClickListener(IOnClickListener listener) => clickListener = listener;

        public void SetBackgroundColor(Color color)
        {
            BackgroundColor = color;
            Opaque = color.A == 255;
        }

        public virtual bool PerformClick()
        {
            if (!HasClickHandler)
            {
                return false;
            }

            Click?.Invoke(this, EventArgs.Empty);
            clickListener?.OnClick(this);
            return true;
        }

        public bool PerformLongClick()
        {
            var args = new LongClickEventArgs(true);
            LongClick?.Invoke(this, args);
            return LongClick != null && args.Handled;
        }

        /// <summary>
        /// An id of 0 gives null here, while Android returns null only for NO_ID (-1) and otherwise
        /// searches the tree.
        /// </summary>
        public View FindViewById(int id) => id == 0 ? null : FindViewTraversal(id);

        /// <summary>Throws InvalidCastException when the view is of another type, as the platform's cast does.</summary>
        public T FindViewById<T>(int id) where T : View
        {
            var view = FindViewById(id);
            return view == null ? null : view as T ?? throw new InvalidCastException($"{view.GetType().Name} {Phone.Current.IdName(id)} is not a {typeof(T).Name}");
        }

        public bool Post(Action action)
        {
            Looper.MainLooper.Post(action, 0);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            Looper.MainLooper.Post(action, delayMillis);
            return true;
        }

        /// <summary>
        /// This always returns true and only records the view as the activity's current focus,
        /// unlike Android, which returns false for a view that is not focusable or not visible.
        /// </summary>
        public bool RequestFocus()
        {
            if (Context is Android.App.Activity activity)
            {
                activity.CurrentFocus = this;
            }

            return true;
        }

        /// <summary>
        /// The body is empty in this stub, while Android schedules a new layout pass of the tree;
        /// here the layout pass is requested when views are attached (see
        /// ViewWindow.RequestTraversal).
        /// </summary>
        public virtual void RequestLayout()
        {
        }

        /// <summary>
        /// The body is empty in this stub, while Android schedules a redraw of the view.
        /// </summary>
        public void Invalidate()
        {
        }

        internal virtual View FindViewTraversal(int id) => Id == id ? this : null;

        internal virtual IEnumerable<View> Children => Enumerable.Empty<View>();

        protected virtual void OnAttachedToWindow()
        {
        }

        protected virtual void OnDetachedFromWindow()
        {
        }

        internal void DispatchAttached(ViewWindow window)
        {
            Window = window;
            window.RequestTraversal();
            OnAttachedToWindow();
            foreach (var child in Children.ToList())
            {
                child.DispatchAttached(window);
            }
        }

        internal void DispatchDetached()
        {
            foreach (var child in Children.ToList())
            {
                child.DispatchDetached();
            }

            OnDetachedFromWindow();
            Window = null;
        }

        internal void CheckThread()
        {
            if (Window != null && Looper.MainLooper != null && !Looper.MainLooper.IsCurrentThread)
            {
                throw new CalledFromWrongThreadException();
            }
        }

        public interface IOnClickListener
        {
            void OnClick(View v);
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }
    }

    /// <summary>A view tree on the screen: an activity's content, a dialog or a snackbar.</summary>
    internal sealed class ViewWindow
    {
        public ViewWindow(View root)
        {
            Root = root;
        }

        public View Root { get; }

        public WindowToken Token { get; } = new WindowToken();

        private bool traversalPosted;

        public void Attach() => Root.DispatchAttached(this);

        public void Detach() => Root.DispatchDetached();

        /// <summary>After views joined the window, a layout pass runs on the main looper and notifies global layout listeners.</summary>
        public void RequestTraversal()
        {
            if (!traversalPosted && Looper.MainLooper != null)
            {
                traversalPosted = true;
                Looper.MainLooper.Post(Traverse, 0);
            }
        }

        private void Traverse()
        {
            traversalPosted = false;
            foreach (var view in Phone.Descendants(Root).Where(v => v.Window == this).ToList())
            {
                view.Observer?.DispatchGlobalLayout();
            }
        }
    }

    public class ViewGroup : View, IViewParent
    {
        private readonly List<View> children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int ChildCount => children.Count;

        internal override IEnumerable<View> Children => children;

        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

        public int IndexOfChild(View child) => children.IndexOf(child);

        public virtual void AddView(View child) => AddView(child, -1);

        public virtual void AddView(View child, int index)
        {
            CheckThread();
            if (child.Parent != null)
            {
                throw new IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            }

            children.Insert(index < 0 ? children.Count : index, child);
            child.Parent = this;
            if (Window != null)
            {
                child.DispatchAttached(Window);
            }

            RequestLayout();
        }

        public virtual void RemoveView(View view)
        {
            CheckThread();
            if (children.Remove(view))
            {
                view.Parent = null;
                if (view.Window != null)
                {
                    view.DispatchDetached();
                }

                RequestLayout();
            }
        }

        public void RemoveViewAt(int index) => RemoveView(children[index]);

        public void RemoveAllViews()
        {
            foreach (var child in children.ToList())
            {
                RemoveView(child);
            }
        }

        /// <summary>Whether children lie on top of each other (frames), so that a later child can cover earlier ones.</summary>
        internal virtual bool Stacks => false;

        /// <summary>Whether the child is drawn: not covered by a later child of a frame (nor a closed drawer's pane or a page off screen).</summary>
        internal virtual bool IsChildShown(View child) => !Stacks || !children.Skip(children.IndexOf(child) + 1).Any(c => c.Covers);

        internal override View FindViewTraversal(int id)
        {
            if (Id == id)
            {
                return this;
            }

            foreach (var child in children)
            {
                var found = child.FindViewTraversal(id);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Inflates the app's layouts (Resources/layout) into views. The hook for a binding layer is <see cref="ViewCreated"/>:
    /// it is raised for every view this inflater creates, with the XML attributes of its element (all namespaces, e.g.
    /// local:MvxBind), right after the view was constructed with (Context, IAttributeSet) and before its children are
    /// inflated and before it is added to its parent. Subscribe on an inflater of your own (<see cref="From"/> or
    /// <see cref="CloneInContext"/>): every call of those returns a new inflater without handlers.
    /// </summary>
    public class LayoutInflater : Java.Lang.Object
    {
        internal LayoutInflater(Context context)
        {
            Context = context;
        }

        public event Action<View, IAttributeSet> ViewCreated;

        public Context Context { get; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public LayoutInflater CloneInContext(Context newContext) => new LayoutInflater(newContext);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot) => Inflation.Inflate(this, resource, root, attachToRoot);

        internal void OnViewCreated(View view, IAttributeSet attrs) => ViewCreated?.Invoke(view, attrs);
    }

    public class ViewTreeObserver : Java.Lang.Object
    {
        private readonly List<IOnGlobalLayoutListener> listeners = new List<IOnGlobalLayoutListener>();

        public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => listeners.Add(listener);

        public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener listener) => listeners.Remove(listener);

        public void RemoveGlobalOnLayoutListener(IOnGlobalLayoutListener listener) => listeners.Remove(listener);

        internal void DispatchGlobalLayout()
        {
            foreach (var listener in listeners.ToList())
            {
                listener.OnGlobalLayout();
            }
        }

        public interface IOnGlobalLayoutListener
        {
            void OnGlobalLayout();
        }
    }

    public class Window : Java.Lang.Object
    {
        internal Window()
        {
        }

        public SoftInput SoftInputMode { get; private set; }

        public void SetSoftInputMode(SoftInput mode) => SoftInputMode = mode;
    }

    public abstract class ActionMode : Java.Lang.Object
    {
        public interface ICallback
        {
            bool OnActionItemClicked(ActionMode mode, IMenuItem item);

            bool OnCreateActionMode(ActionMode mode, IMenu menu);

            void OnDestroyActionMode(ActionMode mode);

            bool OnPrepareActionMode(ActionMode mode, IMenu menu);
        }
    }

    public interface IMenuItem
    {
        int ItemId { get; }

        int GroupId { get; }

        ICharSequence TitleFormatted { get; }

        Drawable Icon { get; }

        bool IsEnabled { get; }

        bool IsVisible { get; }

        bool IsCheckable { get; }

        bool IsChecked { get; }

        IMenuItem SetEnabled(bool enabled);

        IMenuItem SetVisible(bool visible);

        IMenuItem SetChecked(bool isChecked);

        IMenuItem SetIcon(Drawable icon);

        IMenuItem SetIcon(int iconRes);
    }

    public interface IMenu
    {
        int Size();

        IMenuItem GetItem(int index);

        IMenuItem FindItem(int id);

        void RemoveItem(int id);

        void Clear();
    }

    /// <summary>A menu item read from Resources/menu (or the toolbar's home button).</summary>
    internal sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        public int ItemId { get; set; }
        public int GroupId { get; set; }
        public int Order { get; set; }
        public string Title { get; set; }
        public bool Overflow { get; set; } = true;
        public ICharSequence TitleFormatted => new Java.Lang.String(Title);
        public Drawable Icon { get; set; }
        public bool IsEnabled { get; set; } = true;
        public bool IsVisible { get; set; } = true;
        public bool IsCheckable { get; set; }
        public bool IsChecked { get; set; }

        public IMenuItem SetEnabled(bool enabled)
        {
            IsEnabled = enabled;
            return this;
        }

        public IMenuItem SetVisible(bool visible)
        {
            IsVisible = visible;
            return this;
        }

        public IMenuItem SetChecked(bool isChecked)
        {
            IsChecked = isChecked;
            return this;
        }

        public IMenuItem SetIcon(Drawable icon)
        {
            Icon = icon;
            return this;
        }

        public IMenuItem SetIcon(int iconRes) => SetIcon(new Drawable(Phone.Current.ResourceName(iconRes)));
    }

    internal sealed class Menu : Java.Lang.Object, IMenu
    {
        internal readonly List<MenuItem> Items = new List<MenuItem>();

        public int Size() => Items.Count;

        public IMenuItem GetItem(int index) => Items[index];

        public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);

        public void RemoveItem(int id) => Items.RemoveAll(i => i.ItemId == id);

        public void Clear() => Items.Clear();

        /// <summary>Items as shown: visible ones, ordered by their order value.</summary>
        internal IEnumerable<MenuItem> Shown => Items.Where(i => i.IsVisible).OrderBy(i => i.Order);
    }

    public class MenuInflater : Java.Lang.Object
    {
        private readonly Context context;

        public MenuInflater(Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// The menu is cast to this stub's Menu, so any other IMenu throws InvalidCastException,
        /// whereas Android's MenuInflater fills any Menu through its add methods.
        /// </summary>
        public void Inflate(int menuRes, IMenu menu) => Inflation.InflateMenu(context, menuRes, (Menu)menu);
    }
}

namespace Android.Views.InputMethods
{
    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2,
    }

    /// <summary>The phone has no soft keyboard on screen; hiding it does nothing.</summary>
    public class InputMethodManager : Java.Lang.Object
    {
        internal InputMethodManager()
        {
        }

        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => windowToken != null;
    }
}
