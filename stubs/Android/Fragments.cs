// Stand-in of the Android platform written for this project: support fragments, fragment manager and transactions, dialog fragments.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Host;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Java.Lang;

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    internal enum FragmentState
    {
        Initializing = 0,
        Created = 1,
        ActivityCreated = 2,
        Started = 3,
        Resumed = 4,
    }

    /// <summary>An activity that hosts support fragments: it moves them with its own lifecycle and dispatches menus and back.</summary>
    public class FragmentActivity : Activity
    {
        private bool activityCreated;

        public FragmentActivity()
        {
            SupportFragmentManager = new FragmentManager(this, null);
        }

        protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer) : this()
        {
        }

        public FragmentManager SupportFragmentManager { get; }

        internal override FragmentManager HostFragmentManager => SupportFragmentManager;

        /// <summary>Pops the fragment back stack; with an empty stack the activity finishes.</summary>
        public override void OnBackPressed()
        {
            if (!SupportFragmentManager.PopBackStackImmediate())
            {
                base.OnBackPressed();
            }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SupportFragmentManager.DispatchState(FragmentState.Created);
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (!activityCreated)
            {
                activityCreated = true;
                SupportFragmentManager.DispatchState(FragmentState.ActivityCreated);
            }

            SupportFragmentManager.ExecutePendingTransactions();
            SupportFragmentManager.DispatchState(FragmentState.Started);
        }

        protected override void OnPostResume()
        {
            base.OnPostResume();
            SupportFragmentManager.DispatchState(FragmentState.Resumed);
            SupportFragmentManager.ExecutePendingTransactions();
        }

        protected override void OnPause()
        {
            base.OnPause();
            SupportFragmentManager.DispatchState(FragmentState.Started);
        }

        protected override void OnStop()
        {
            base.OnStop();
            SupportFragmentManager.DispatchState(FragmentState.ActivityCreated);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            SupportFragmentManager.DispatchState(FragmentState.Initializing);
        }

        internal override bool DispatchCreateOptionsMenu(IMenu menu) => OnCreateOptionsMenu(menu) | SupportFragmentManager.DispatchCreateOptionsMenu(menu, MenuInflater);

        internal override void DispatchPrepareOptionsMenu(IMenu menu)
        {
            OnPrepareOptionsMenu(menu);
            SupportFragmentManager.DispatchPrepareOptionsMenu(menu);
        }

        internal override bool DispatchOptionsItemSelected(IMenuItem item) => OnOptionsItemSelected(item) || SupportFragmentManager.DispatchOptionsItemSelected(item);
    }

    public class Fragment : Java.Lang.Object
    {
        private FragmentManager childManager;
        private bool hasOptionsMenu;

        public Fragment()
        {
        }

        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public FragmentActivity Activity { get; private set; }

        public Context Context => Activity;

        public Resources Resources => RequireContext().Resources;

        public View View { get; private set; }

        public string Tag { get; internal set; }

        public int Id { get; internal set; }

        public Bundle Arguments { get; set; }

        /// <summary>
        /// In this stub the value is only stored, and nothing reads it. On the platform, a fragment
        /// with this set is kept as the same instance across a configuration change of its
        /// activity.
        /// </summary>
        public bool RetainInstance { get; set; }

        public bool UserVisibleHint { get; set; } = true;

        public bool MenuVisibility { get; private set; } = true;

        public FragmentManager FragmentManager { get; internal set; }

        public FragmentManager ChildFragmentManager => childManager ??= new FragmentManager(null, this);

        public Fragment ParentFragment => FragmentManager?.Parent;

        public bool IsAdded => Activity != null && Added;

        public bool IsDetached { get; internal set; }

        public bool IsHidden { get; internal set; }

        public bool IsRemoving { get; internal set; }

        public bool IsInLayout { get; internal set; }

        public bool IsResumed => State == FragmentState.Resumed;

        public bool IsVisible => IsAdded && !IsHidden && View != null && View.IsAttachedToWindow && View.Visibility == ViewStates.Visible;

        public bool HasOptionsMenu
        {
            get => hasOptionsMenu;
            set
            {
                if (value != hasOptionsMenu)
                {
                    hasOptionsMenu = value;
                    InvalidateHostMenu();
                }
            }
        }

        internal FragmentState State { get; set; }

        internal bool Added { get; set; }

        internal int BackStackNesting { get; set; }

        internal FragmentManager ChildManagerIfCreated => childManager;

        public static Fragment Instantiate(Context context, string fname) => Instantiate(context, fname, null);

        public static Fragment Instantiate(Context context, string fname, Bundle args)
        {
            var type = JavaTypes.Find(fname) ?? throw new InstantiationException("Unable to instantiate fragment " + fname + ": make sure class name exists");
            var fragment = (Fragment)JavaTypes.Create(type);
            fragment.Arguments = args;
            return fragment;
        }

        public void SetHasOptionsMenu(bool hasMenu) => HasOptionsMenu = hasMenu;

        public virtual void SetMenuVisibility(bool menuVisible)
        {
            if (menuVisible != MenuVisibility)
            {
                MenuVisibility = menuVisible;
                if (HasOptionsMenu)
                {
                    InvalidateHostMenu();
                }
            }
        }

        public FragmentActivity RequireActivity() => Activity ?? throw new IllegalStateException("Fragment " + this + " not attached to an activity.");

        public Context RequireContext() => Context ?? throw new IllegalStateException("Fragment " + this + " not attached to a context.");

        public string GetString(int resId) => Resources.GetString(resId);

        public void StartActivity(Intent intent) => RequireActivity().StartActivity(intent);

        public virtual LayoutInflater OnGetLayoutInflater(Bundle savedInstanceState) => LayoutInflater.From(Activity);

        public virtual void OnAttach(Context context) => OnAttach(context as Android.App.Activity);

        public virtual void OnAttach(Android.App.Activity activity)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnDetach()
        {
        }

        public virtual void OnHiddenChanged(bool hidden)
        {
        }

        public virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        public virtual void OnConfigurationChanged(Configuration newConfig)
        {
        }

        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
        }

        public virtual void OnPrepareOptionsMenu(IMenu menu)
        {
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public override string ToString() => GetType().Name + (Tag != null ? "{" + Tag + "}" : string.Empty);

        internal void PerformAttach(FragmentActivity activity)
        {
            Activity = activity;
            OnAttach(activity);
        }

        internal void PerformCreate()
        {
            // OnCreate here always gets a null bundle, and so do OnCreateView, OnViewCreated and
            // OnActivityCreated further on. The platform passes the fragment's saved state to
            // these callbacks when the fragment is being recreated.
            OnCreate(null);
            State = FragmentState.Created;
            childManager?.DispatchState(FragmentState.Created);
        }

        internal View PerformCreateView(ViewGroup container)
        {
            View = Inflation.WithFragmentManager(ChildFragmentManager, () => OnCreateView(OnGetLayoutInflater(null), container, null));
            return View;
        }

        internal void PerformActivityCreated()
        {
            OnActivityCreated(null);
            State = FragmentState.ActivityCreated;
            childManager?.DispatchState(FragmentState.ActivityCreated);
        }

        internal void PerformStart()
        {
            OnStart();
            State = FragmentState.Started;
            childManager?.DispatchState(FragmentState.Started);
        }

        internal void PerformResume()
        {
            OnResume();
            State = FragmentState.Resumed;
            childManager?.DispatchState(FragmentState.Resumed);
        }

        internal void PerformPause()
        {
            childManager?.DispatchState(FragmentState.Started);
            OnPause();
            State = FragmentState.Started;
        }

        internal void PerformStop()
        {
            childManager?.DispatchState(FragmentState.ActivityCreated);
            OnStop();
            State = FragmentState.ActivityCreated;
        }

        internal void PerformDestroyView()
        {
            childManager?.DispatchState(FragmentState.Created);
            OnDestroyView();
            State = FragmentState.Created;
            if (View?.Parent is ViewGroup parent)
            {
                parent.RemoveView(View);
            }

            View = null;
        }

        internal void PerformDestroy()
        {
            childManager?.DispatchState(FragmentState.Initializing);
            OnDestroy();
            OnDetach();
            State = FragmentState.Initializing;
            Activity = null;
        }

        internal void InvalidateHostMenu()
        {
            if (IsAdded && !IsHidden)
            {
                Activity.InvalidateOptionsMenu();
            }
        }

        public class InstantiationException : Android.Util.AndroidRuntimeException
        {
            public InstantiationException(string message) : base(message)
            {
            }
        }
    }

    /// <summary>
    /// Keeps a host's fragments. Commit and PopBackStack run on the main looper as the platform does (posted);
    /// CommitNow, ExecutePendingTransactions and PopBackStackImmediate run at once. Replace removes the fragments in
    /// that container; popping a back-stack entry reverses its operations.
    /// </summary>
    public class FragmentManager : Java.Lang.Object
    {
        public const int PopBackStackInclusive = 1;

        private readonly FragmentActivity activity;
        private readonly List<Fragment> active = new List<Fragment>();
        private readonly List<Fragment> added = new List<Fragment>();
        private readonly List<BackStackRecord> backStack = new List<BackStackRecord>();
        private readonly List<Func<bool>> pending = new List<Func<bool>>();
        private bool posted;
        private bool executing;

        internal FragmentManager(FragmentActivity activity, Fragment parent)
        {
            this.activity = activity;
            Parent = parent;
        }

        public event EventHandler BackStackChanged;

        public IList<Fragment> Fragments => added.ToList();

        public int BackStackEntryCount => backStack.Count;

        /// <summary>
        /// This stub always returns false. The platform returns true once the host has saved its
        /// state, and after that point Commit and CommitNow throw IllegalStateException. Here a
        /// commit never fails for state loss, so each AllowingStateLoss variant behaves exactly
        /// like its plain counterpart.
        /// </summary>
        public bool IsStateSaved => false;

        internal Fragment Parent { get; }

        internal FragmentActivity Host => activity ?? Parent.Activity;

        internal FragmentState State { get; private set; }

        public FragmentTransaction BeginTransaction() => new BackStackRecord(this);

        public IBackStackEntry GetBackStackEntryAt(int index) => backStack[index];

        public Fragment FindFragmentById(int id) => added.LastOrDefault(f => f.Id == id) ?? active.LastOrDefault(f => f.Id == id);

        public Fragment FindFragmentByTag(string tag) => tag == null ? null : added.LastOrDefault(f => f.Tag == tag) ?? active.LastOrDefault(f => f.Tag == tag);

        public void PopBackStack() => Enqueue(() => Pop(null, -1, 0));

        public void PopBackStack(string name, int flags) => Enqueue(() => Pop(name, -1, flags));

        public void PopBackStack(int id, int flags) => Enqueue(() => Pop(null, id, flags));

        public bool PopBackStackImmediate()
        {
            ExecutePendingTransactions();
            return Pop(null, -1, 0);
        }

        public bool PopBackStackImmediate(string name, int flags)
        {
            ExecutePendingTransactions();
            return Pop(name, -1, flags);
        }

        public bool ExecutePendingTransactions()
        {
            if (executing)
            {
                throw new IllegalStateException("FragmentManager is already executing transactions");
            }

            var didSomething = false;
            while (true)
            {
                Func<bool>[] actions;
                lock (pending)
                {
                    actions = pending.ToArray();
                    pending.Clear();
                    posted = false;
                }

                if (actions.Length == 0)
                {
                    return didSomething;
                }

                executing = true;
                try
                {
                    foreach (var action in actions)
                    {
                        didSomething |= action();
                    }
                }
                finally
                {
                    executing = false;
                }
            }
        }

        internal void Enqueue(Func<bool> action)
        {
            lock (pending)
            {
                pending.Add(action);
                if (posted)
                {
                    return;
                }

                posted = true;
            }

            Looper.MainLooper.Post(() =>
            {
                if (!executing)
                {
                    ExecutePendingTransactions();
                }
            }, 0);
        }

        internal void DispatchState(FragmentState state)
        {
            State = state;
            foreach (var fragment in active.ToList())
            {
                MoveToState(fragment, fragment.Added && !fragment.IsDetached ? state : (FragmentState)System.Math.Min((int)state, (int)FragmentState.Created));
            }
        }

        internal void Execute(BackStackRecord record)
        {
            var ops = new List<(OpKind Kind, Fragment Fragment)>();
            foreach (var op in record.Ops)
            {
                if (op.Kind == OpKind.Replace)
                {
                    foreach (var old in added.Where(f => f.Id == op.Fragment.Id && f != op.Fragment).ToList())
                    {
                        ops.Add((OpKind.Remove, old));
                    }

                    ops.Add((OpKind.Add, op.Fragment));
                }
                else
                {
                    ops.Add(op);
                }
            }

            record.Expanded = ops;
            if (record.AddToBackStackFlag)
            {
                ops.ForEach(o => o.Fragment.BackStackNesting++);
            }

            foreach (var op in ops)
            {
                Apply(op.Kind, op.Fragment);
            }

            if (record.AddToBackStackFlag)
            {
                backStack.Add(record);
                BackStackChanged?.Invoke(this, EventArgs.Empty);
            }

            InvalidateMenu(ops.Select(o => o.Fragment));
        }

        /// <summary>A &lt;fragment&gt; tag's fragment: added at once and given its view now (again after its view was destroyed).</summary>
        internal void AddFromLayout(Fragment fragment, int id, string tag, ViewGroup container)
        {
            fragment.Id = id;
            fragment.Tag = tag;
            fragment.IsInLayout = true;
            fragment.FragmentManager = this;
            if (!active.Contains(fragment))
            {
                active.Add(fragment);
            }

            if (!added.Contains(fragment))
            {
                added.Add(fragment);
                fragment.Added = true;
            }

            if (fragment.State < FragmentState.Created)
            {
                MoveToState(fragment, FragmentState.Created);
            }

            if (fragment.View == null)
            {
                fragment.PerformCreateView(container);
            }
        }

        internal bool DispatchCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            var show = false;
            foreach (var fragment in MenuFragments())
            {
                if (fragment.HasOptionsMenu && fragment.MenuVisibility)
                {
                    show = true;
                    fragment.OnCreateOptionsMenu(menu, inflater);
                }

                show |= fragment.ChildManagerIfCreated?.DispatchCreateOptionsMenu(menu, inflater) ?? false;
            }

            return show;
        }

        internal void DispatchPrepareOptionsMenu(IMenu menu)
        {
            foreach (var fragment in MenuFragments())
            {
                if (fragment.HasOptionsMenu && fragment.MenuVisibility)
                {
                    fragment.OnPrepareOptionsMenu(menu);
                }

                fragment.ChildManagerIfCreated?.DispatchPrepareOptionsMenu(menu);
            }
        }

        internal bool DispatchOptionsItemSelected(IMenuItem item) =>
            MenuFragments().Any(f => (f.HasOptionsMenu && f.MenuVisibility && f.OnOptionsItemSelected(item)) || (f.ChildManagerIfCreated?.DispatchOptionsItemSelected(item) ?? false));

        private IEnumerable<Fragment> MenuFragments() => State < FragmentState.Created ? Enumerable.Empty<Fragment>() : added.Where(f => !f.IsHidden).ToList();

        private void InvalidateMenu(IEnumerable<Fragment> fragments)
        {
            if (fragments.Any(f => f.HasOptionsMenu && f.MenuVisibility))
            {
                Host?.InvalidateOptionsMenu();
            }
        }

        private bool Pop(string name, int id, int flags)
        {
            int index;
            if (name == null && id < 0 && (flags & PopBackStackInclusive) == 0)
            {
                index = backStack.Count - 2;
                if (backStack.Count == 0)
                {
                    return false;
                }
            }
            else
            {
                index = -1;
                if (name != null || id >= 0)
                {
                    bool Matches(BackStackRecord r) => (name != null && r.Name == name) || (id >= 0 && r.Index == id);
                    index = backStack.FindLastIndex(Matches);
                    if (index < 0)
                    {
                        return false;
                    }

                    if ((flags & PopBackStackInclusive) != 0)
                    {
                        while (index >= 0 && Matches(backStack[index]))
                        {
                            index--;
                        }
                    }
                }

                if (index == backStack.Count - 1)
                {
                    return false;
                }
            }

            var popped = new List<Fragment>();
            for (var i = backStack.Count - 1; i > index; i--)
            {
                var record = backStack[i];
                backStack.RemoveAt(i);
                record.Expanded.ForEach(o => o.Fragment.BackStackNesting--);
                foreach (var op in Enumerable.Reverse(record.Expanded))
                {
                    Apply(Inverse(op.Kind), op.Fragment);
                    popped.Add(op.Fragment);
                }
            }

            BackStackChanged?.Invoke(this, EventArgs.Empty);
            InvalidateMenu(popped);
            return true;
        }

        private static OpKind Inverse(OpKind kind) => kind switch
        {
            OpKind.Add => OpKind.Remove,
            OpKind.Remove => OpKind.Add,
            OpKind.Show => OpKind.Hide,
            OpKind.Hide => OpKind.Show,
            OpKind.Attach => OpKind.Detach,
            _ => OpKind.Attach,
        };

        private void Apply(OpKind kind, Fragment fragment)
        {
            switch (kind)
            {
                case OpKind.Add:
                    fragment.FragmentManager = this;
                    fragment.IsRemoving = false;
                    if (!active.Contains(fragment))
                    {
                        active.Add(fragment);
                    }

                    if (added.Contains(fragment))
                    {
                        throw new IllegalStateException("Fragment already added: " + fragment);
                    }

                    added.Add(fragment);
                    fragment.Added = true;
                    MoveToState(fragment, State);
                    break;
                case OpKind.Remove:
                    added.Remove(fragment);
                    fragment.Added = false;
                    fragment.IsRemoving = true;
                    MoveToState(fragment, fragment.BackStackNesting > 0 ? (FragmentState)System.Math.Min((int)State, (int)FragmentState.Created) : FragmentState.Initializing);
                    break;
                case OpKind.Show:
                case OpKind.Hide:
                    fragment.IsHidden = kind == OpKind.Hide;
                    if (fragment.View != null)
                    {
                        fragment.View.Visibility = fragment.IsHidden ? ViewStates.Gone : ViewStates.Visible;
                    }

                    fragment.OnHiddenChanged(fragment.IsHidden);
                    break;
                case OpKind.Attach:
                    fragment.IsDetached = false;
                    if (!added.Contains(fragment))
                    {
                        added.Add(fragment);
                        fragment.Added = true;
                    }

                    MoveToState(fragment, State);
                    break;
                case OpKind.Detach:
                    fragment.IsDetached = true;
                    added.Remove(fragment);
                    fragment.Added = false;
                    MoveToState(fragment, (FragmentState)System.Math.Min((int)State, (int)FragmentState.Created));
                    break;
            }
        }

        private void MoveToState(Fragment fragment, FragmentState target)
        {
            while (fragment.State < target)
            {
                switch (fragment.State)
                {
                    case FragmentState.Initializing:
                        fragment.PerformAttach(Host);
                        fragment.PerformCreate();
                        break;
                    case FragmentState.Created:
                        if (!fragment.IsInLayout || fragment.View == null)
                        {
                            var container = fragment.Id == 0 || fragment.IsInLayout ? null : FindContainer(fragment);
                            var view = fragment.PerformCreateView(container);
                            if (view != null)
                            {
                                container?.AddView(view);
                                if (fragment.IsHidden)
                                {
                                    view.Visibility = ViewStates.Gone;
                                }

                                fragment.OnViewCreated(view, null);
                            }
                        }
                        else
                        {
                            fragment.OnViewCreated(fragment.View, null);
                        }

                        fragment.PerformActivityCreated();
                        break;
                    case FragmentState.ActivityCreated:
                        fragment.PerformStart();
                        break;
                    default:
                        fragment.PerformResume();
                        break;
                }
            }

            while (fragment.State > target)
            {
                switch (fragment.State)
                {
                    case FragmentState.Resumed:
                        fragment.PerformPause();
                        break;
                    case FragmentState.Started:
                        fragment.PerformStop();
                        break;
                    case FragmentState.ActivityCreated:
                        fragment.PerformDestroyView();
                        break;
                    default:
                        fragment.PerformDestroy();
                        active.Remove(fragment);
                        break;
                }
            }
        }

        private ViewGroup FindContainer(Fragment fragment)
        {
            var view = Parent != null ? Parent.View?.FindViewById(fragment.Id) : activity.FindViewById(fragment.Id);
            return view as ViewGroup ?? throw new IllegalArgumentException($"No view found for id 0x{fragment.Id:x} ({Phone.Current.IdName(fragment.Id)}) for fragment {fragment}");
        }

        public interface IBackStackEntry
        {
            int Id { get; }

            string Name { get; }
        }
    }

    internal enum OpKind
    {
        Add,
        Replace,
        Remove,
        Show,
        Hide,
        Attach,
        Detach,
    }

    public abstract class FragmentTransaction : Java.Lang.Object
    {
        internal readonly List<(OpKind Kind, Fragment Fragment)> Ops = new List<(OpKind, Fragment)>();

        public bool IsEmpty => Ops.Count == 0;

        internal bool AddToBackStackFlag { get; private set; }

        internal string Name { get; private set; }

        public FragmentTransaction Add(Fragment fragment, string tag) => Op(OpKind.Add, 0, fragment, tag);

        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Op(OpKind.Add, containerViewId, fragment, null);

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => Op(OpKind.Add, containerViewId, fragment, tag);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Op(OpKind.Replace, containerViewId, fragment, null);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) => Op(OpKind.Replace, containerViewId, fragment, tag);

        public FragmentTransaction Remove(Fragment fragment) => Op(OpKind.Remove, -1, fragment, null);

        public FragmentTransaction Show(Fragment fragment) => Op(OpKind.Show, -1, fragment, null);

        public FragmentTransaction Hide(Fragment fragment) => Op(OpKind.Hide, -1, fragment, null);

        public FragmentTransaction Attach(Fragment fragment) => Op(OpKind.Attach, -1, fragment, null);

        public FragmentTransaction Detach(Fragment fragment) => Op(OpKind.Detach, -1, fragment, null);

        public FragmentTransaction AddToBackStack(string name)
        {
            AddToBackStackFlag = true;
            Name = name;
            return this;
        }

        /// <summary>
        /// This method and the three below only return the transaction and ignore their arguments.
        /// The platform records the animations, the transition and the reordering flag, and uses
        /// them when it executes the transaction and when it pops it from the back stack.
        /// </summary>
        public FragmentTransaction SetCustomAnimations(int enter, int exit) => this;

        public FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit) => this;

        public FragmentTransaction SetTransition(int transit) => this;

        public FragmentTransaction SetReorderingAllowed(bool reorderingAllowed) => this;

        public abstract int Commit();

        public abstract int CommitAllowingStateLoss();

        public abstract void CommitNow();

        public abstract void CommitNowAllowingStateLoss();

        private FragmentTransaction Op(OpKind kind, int containerViewId, Fragment fragment, string tag)
        {
            if (containerViewId >= 0)
            {
                if (tag != null)
                {
                    if (fragment.Tag != null && fragment.Tag != tag)
                    {
                        throw new IllegalStateException($"Can't change tag of fragment {fragment}: was {fragment.Tag} now {tag}");
                    }

                    fragment.Tag = tag;
                }

                fragment.Id = containerViewId;
            }

            Ops.Add((kind, fragment));
            return this;
        }
    }

    internal sealed class BackStackRecord : FragmentTransaction, FragmentManager.IBackStackEntry
    {
        /// <summary>
        /// Back-stack ids in this stub come from one static counter that all managers share. The
        /// platform numbers back-stack entries per fragment manager instead.
        /// </summary>
        private static int nextIndex;
        private readonly FragmentManager manager;
        private bool committed;

        public BackStackRecord(FragmentManager manager)
        {
            this.manager = manager;
        }

        public int Id => Index;

        string FragmentManager.IBackStackEntry.Name => Name;

        internal int Index { get; private set; } = -1;

        internal List<(OpKind Kind, Fragment Fragment)> Expanded { get; set; }

        public override int Commit()
        {
            MarkCommitted();
            manager.Enqueue(() =>
            {
                manager.Execute(this);
                return true;
            });
            return Index;
        }

        public override int CommitAllowingStateLoss() => Commit();

        public override void CommitNow()
        {
            if (AddToBackStackFlag)
            {
                throw new IllegalStateException("This transaction is already being added to the back stack");
            }

            MarkCommitted();
            manager.Execute(this);
        }

        public override void CommitNowAllowingStateLoss() => CommitNow();

        private void MarkCommitted()
        {
            if (committed)
            {
                throw new IllegalStateException("commit already called");
            }

            committed = true;
            Index = AddToBackStackFlag ? nextIndex++ : -1;
        }
    }

    /// <summary>A fragment that shows itself in a dialog: created with its view, shown on start, dismissed with its view.</summary>
    public class DialogFragment : Fragment, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener
    {
        private bool viewDestroyed;
        private bool dismissed;
        private bool cancelable = true;

        public DialogFragment()
        {
        }

        protected DialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Dialog Dialog { get; private set; }

        public bool ShowsDialog { get; set; } = true;

        /// <summary>
        /// This stub always returns 0 and offers no SetStyle. The platform returns the theme last
        /// given through setStyle.
        /// </summary>
        public int Theme => 0;

        public bool Cancelable
        {
            get => cancelable;
            set
            {
                cancelable = value;
                Dialog?.SetCancelable(value);
            }
        }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity, Theme);

        public void Show(FragmentManager manager, string tag)
        {
            dismissed = false;
            manager.BeginTransaction().Add(this, tag).Commit();
        }

        public int Show(FragmentTransaction transaction, string tag)
        {
            dismissed = false;
            transaction.Add(this, tag);
            return transaction.Commit();
        }

        public void Dismiss() => DismissInternal();

        public void DismissAllowingStateLoss() => DismissInternal();

        public virtual void OnCancel(IDialogInterface dialog)
        {
        }

        public virtual void OnDismiss(IDialogInterface dialog)
        {
            if (!viewDestroyed)
            {
                DismissInternal();
            }
        }

        public override LayoutInflater OnGetLayoutInflater(Bundle savedInstanceState)
        {
            if (!ShowsDialog)
            {
                return base.OnGetLayoutInflater(savedInstanceState);
            }

            Dialog = OnCreateDialog(savedInstanceState);
            return LayoutInflater.From(Dialog.Context);
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            if (!ShowsDialog || Dialog == null)
            {
                return;
            }

            if (View != null)
            {
                if (View.Parent != null)
                {
                    throw new IllegalStateException("DialogFragment can not be attached to a container view");
                }

                Dialog.SetContentView(View);
            }

            Dialog.OwnerActivity = Activity;
            Dialog.SetCancelable(cancelable);
            Dialog.SetOnCancelListener(this);
            Dialog.SetOnDismissListener(this);
        }

        public override void OnStart()
        {
            base.OnStart();
            if (Dialog != null)
            {
                viewDestroyed = false;
                Dialog.Show();
            }
        }

        public override void OnStop()
        {
            base.OnStop();
            Dialog?.Hide();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            if (Dialog != null)
            {
                viewDestroyed = true;
                Dialog.Dismiss();
                Dialog = null;
            }
        }

        /// <summary>
        /// This stub always removes the fragment with a new transaction. The platform does
        /// something different when the dialog was shown through a transaction that was added to
        /// the back stack: in that case dismissing pops the back stack up to and including that
        /// entry.
        /// </summary>
        private void DismissInternal()
        {
            if (dismissed)
            {
                return;
            }

            dismissed = true;
            viewDestroyed = true;
            Dialog?.Dismiss();
            FragmentManager?.BeginTransaction().Remove(this).CommitAllowingStateLoss();
        }
    }

    /// <summary>Pages are fragments of the given manager, tagged "android:switcher:PAGERID:POSITION".</summary>
    public abstract class FragmentPagerAdapter : Android.Support.V4.View.PagerAdapter
    {
        private readonly FragmentManager manager;
        private FragmentTransaction current;
        private Fragment primary;

        protected FragmentPagerAdapter(FragmentManager fm)
        {
            manager = fm;
        }

        public abstract Fragment GetItem(int position);

        public virtual long GetItemId(int position) => position;

        public override void StartUpdate(ViewGroup container)
        {
            if (container.Id == 0)
            {
                throw new IllegalStateException("ViewPager with adapter " + this + " requires a view id");
            }
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            current ??= manager.BeginTransaction();
            var name = "android:switcher:" + container.Id + ":" + GetItemId(position);
            var fragment = manager.FindFragmentByTag(name);
            if (fragment != null)
            {
                current.Attach(fragment);
            }
            else
            {
                fragment = GetItem(position);
                current.Add(container.Id, fragment, name);
            }

            if (fragment != primary)
            {
                fragment.SetMenuVisibility(false);
                fragment.UserVisibleHint = false;
            }

            return fragment;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object obj)
        {
            current ??= manager.BeginTransaction();
            current.Detach((Fragment)obj);
        }

        public override void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object obj)
        {
            var fragment = (Fragment)obj;
            if (fragment != primary)
            {
                if (primary != null)
                {
                    primary.SetMenuVisibility(false);
                    primary.UserVisibleHint = false;
                }

                fragment?.SetMenuVisibility(true);
                if (fragment != null)
                {
                    fragment.UserVisibleHint = true;
                }

                primary = fragment;
            }
        }

        public override void FinishUpdate(ViewGroup container)
        {
            if (current != null)
            {
                current.CommitNowAllowingStateLoss();
                current = null;
            }
        }

        public override bool IsViewFromObject(Android.Views.View view, Java.Lang.Object obj) => ((Fragment)obj).View == view;
    }
}
