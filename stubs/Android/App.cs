// Stand-in of the Android platform written for this project: the application, activities, dialogs and pending intents.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.Content.Res;
using Android.Host;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    [Flags]
    public enum PendingIntentFlags
    {
        Immutable = 0x4000000,
        UpdateCurrent = 0x8000000,
        CancelCurrent = 0x10000000,
        NoCreate = 0x20000000,
        OneShot = 0x40000000,
    }

    internal enum ActivityState
    {
        Initialized,
        Created,
        Started,
        Resumed,
        Paused,
        Stopped,
        Destroyed,
    }

    /// <summary>The app's process-wide context: the manifest's application class, created before any activity.</summary>
    public class Application : ContextWrapper
    {
        private readonly List<IActivityLifecycleCallbacks> callbacks = new List<IActivityLifecycleCallbacks>();

        public Application()
        {
        }

        protected Application(IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        public static Context Context { get; internal set; }

        public static SynchronizationContext SynchronizationContext { get; internal set; }

        public override Context ApplicationContext => this;

        public virtual void OnCreate()
        {
        }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => callbacks.Add(callback);

        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => callbacks.Remove(callback);

        internal static void Dispatch(Action<IActivityLifecycleCallbacks> call)
        {
            if (Context is Application application)
            {
                foreach (var callback in application.callbacks.ToList())
                {
                    call(callback);
                }
            }
        }

        public interface IActivityLifecycleCallbacks
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);

            void OnActivityStarted(Activity activity);

            void OnActivityResumed(Activity activity);

            void OnActivityPaused(Activity activity);

            void OnActivityStopped(Activity activity);

            void OnActivitySaveInstanceState(Activity activity, Bundle outState);

            void OnActivityDestroyed(Activity activity);
        }
    }

    /// <summary>
    /// A screen of the app. The phone drives the lifecycle (see Phone); the options menu is built on the first resume
    /// and after InvalidateOptionsMenu, on the main looper.
    /// </summary>
    public class Activity : ContextThemeWrapper
    {
        private readonly FrameLayout decor;
        private string title;
        private bool menuPosted;

        public Activity()
        {
            decor = new FrameLayout(this) { Id = Android.Resource.Id.Content };
        }

        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : this()
        {
        }

        public Intent Intent { get; set; }

        public string Title
        {
            get => title;
            set
            {
                title = value;
                OnTitleChanged();
            }
        }

        public Application Application => Android.App.Application.Context as Application;

        public View CurrentFocus { get; internal set; }

        public bool IsFinishing { get; private set; }

        public bool IsDestroyed => State == ActivityState.Destroyed;

        public LayoutInflater LayoutInflater => LayoutInflater.From(this);

        public virtual MenuInflater MenuInflater => new MenuInflater(this);

        public Window Window { get; } = new Window();

        public ComponentName ComponentName => Info?.Component;

        internal ActivityInfo Info { get; private set; }

        internal ActivityState State { get; private set; }

        internal ViewWindow ContentWindow { get; private set; }

        internal Menu OptionsMenu { get; private set; }

        internal virtual Android.Support.V4.App.FragmentManager HostFragmentManager => null;

        public virtual void SetContentView(int layoutResID)
        {
            decor.RemoveAllViews();
            Inflation.WithFragmentManager(HostFragmentManager, () => LayoutInflater.Inflate(layoutResID, decor, true));
        }

        public virtual void SetContentView(View view)
        {
            decor.RemoveAllViews();
            decor.AddView(view);
        }

        public View FindViewById(int id) => decor.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => decor.FindViewById<T>(id);

        public void RunOnUiThread(Action action)
        {
            if (Looper.MainLooper.IsCurrentThread)
            {
                action();
            }
            else
            {
                Looper.MainLooper.Post(action, 0);
            }
        }

        public virtual void InvalidateOptionsMenu()
        {
            if (!menuPosted)
            {
                menuPosted = true;
                Looper.MainLooper.Post(BuildOptionsMenu, 0);
            }
        }

        public virtual void Finish()
        {
            if (!IsFinishing)
            {
                IsFinishing = true;
                Looper.MainLooper.Post(() => Phone.Current.Finish(this), 0);
            }
        }

        public void FinishAndRemoveTask()
        {
            Finish();
            Looper.MainLooper.Post(() => Phone.Current.FinishTask(), 0);
        }

        public virtual void OnBackPressed() => Finish();

        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;

        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public virtual void OnConfigurationChanged(Configuration newConfig)
        {
        }

        protected virtual void OnCreate(Bundle savedInstanceState) => Application.Dispatch(c => c.OnActivityCreated(this, savedInstanceState));

        protected virtual void OnStart() => Application.Dispatch(c => c.OnActivityStarted(this));

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume() => Application.Dispatch(c => c.OnActivityResumed(this));

        protected virtual void OnPostResume()
        {
        }

        protected virtual void OnPause() => Application.Dispatch(c => c.OnActivityPaused(this));

        protected virtual void OnStop() => Application.Dispatch(c => c.OnActivityStopped(this));

        protected virtual void OnDestroy() => Application.Dispatch(c => c.OnActivityDestroyed(this));

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        internal virtual void OnTitleChanged()
        {
        }

        internal virtual bool DispatchCreateOptionsMenu(IMenu menu) => OnCreateOptionsMenu(menu);

        internal virtual void DispatchPrepareOptionsMenu(IMenu menu) => OnPrepareOptionsMenu(menu);

        internal virtual bool DispatchOptionsItemSelected(IMenuItem item) => OnOptionsItemSelected(item);

        internal void Attach(ActivityInfo info, Intent intent)
        {
            Info = info;
            Intent = intent;
            title = info.Label;
            ContentWindow = new ViewWindow(decor);
            ContentWindow.Attach();
        }

        internal void PerformCreate()
        {
            State = ActivityState.Created;
            // Always passes a null saved state in this stub. Android passes the saved Bundle to
            // OnCreate when it recreates an activity.
            OnCreate(null);
        }

        internal void PerformStart()
        {
            OnStart();
            State = ActivityState.Started;
        }

        internal void PerformRestart()
        {
            OnRestart();
            PerformStart();
        }

        internal void PerformResume()
        {
            State = ActivityState.Resumed;
            OnResume();
            OnPostResume();
            if (OptionsMenu == null)
            {
                InvalidateOptionsMenu();
            }
        }

        internal void PerformPause()
        {
            OnPause();
            State = ActivityState.Paused;
            Phone.Current.NfcAdapter.ActivityPaused(this);
        }

        internal void PerformStop()
        {
            OnStop();
            State = ActivityState.Stopped;
        }

        internal void PerformDestroy()
        {
            OnDestroy();
            State = ActivityState.Destroyed;
            ContentWindow.Detach();
        }

        internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);

        private void BuildOptionsMenu()
        {
            menuPosted = false;
            if (State == ActivityState.Destroyed)
            {
                return;
            }

            var menu = new Menu();
            if (DispatchCreateOptionsMenu(menu))
            {
                DispatchPrepareOptionsMenu(menu);
            }
            else
            {
                menu.Clear();
            }

            OptionsMenu = menu;
        }
    }

    /// <summary>A window over the activity. While one is shown, the phone's commands act on it.</summary>
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        private IDialogInterfaceOnCancelListener cancelListener;
        private IDialogInterfaceOnDismissListener dismissListener;
        private bool cancelled;

        public Dialog(Context context)
        {
            Context = context;
            Root = new FrameLayout(context);
            ViewWindow = new ViewWindow(Root);
        }

        /// <summary>
        /// The theme id is ignored in this stub. Android's Dialog applies the given theme.
        /// </summary>
        public Dialog(Context context, int themeResId) : this(context)
        {
        }

        public event EventHandler CancelEvent;

        public event EventHandler DismissEvent;

        public Context Context { get; }

        public Window Window { get; } = new Window();

        public bool IsShowing { get; private set; }

        public Activity OwnerActivity { get; set; }

        internal bool Cancelable { get; private set; } = true;

        internal string TitleText { get; private set; }

        internal bool Hidden { get; private set; }

        internal FrameLayout Root { get; }

        internal ViewWindow ViewWindow { get; }

        internal Activity Owner => OwnerActivity ?? Context as Activity;

        public void SetTitle(int titleId) => TitleText = Context.Resources.GetString(titleId);

        public void SetTitle(string title) => TitleText = title;

        public void SetContentView(View view)
        {
            Root.RemoveAllViews();
            Root.AddView(view);
        }

        public void SetContentView(int layoutResID)
        {
            Root.RemoveAllViews();
            LayoutInflater.From(Context).Inflate(layoutResID, Root, true);
        }

        public View FindViewById(int id) => Root.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => Root.FindViewById<T>(id);

        public void SetCancelable(bool flag) => Cancelable = flag;

        /// <summary>
        /// Empty in this stub, so the setting has no effect. On Android it decides whether a touch
        /// outside the dialog cancels it.
        /// </summary>
        public void SetCanceledOnTouchOutside(bool cancel)
        {
        }

        public void SetOnCancelListener(IDialogInterfaceOnCancelListener listener) => cancelListener = listener;

        public void SetOnDismissListener(IDialogInterfaceOnDismissListener listener) => dismissListener = listener;

        /// <summary>
        /// Empty in this stub, so nothing is sent on dismiss. Android sends the given Message when
        /// the dialog is dismissed.
        /// </summary>
        public void SetDismissMessage(Message msg)
        {
        }

        public virtual void Show()
        {
            Hidden = false;
            if (IsShowing)
            {
                return;
            }

            IsShowing = true;
            cancelled = false;
            ViewWindow.Attach();
            Phone.Current.Dialogs.Add(this);
        }

        public virtual void Hide() => Hidden = true;

        public virtual void Dismiss()
        {
            if (!IsShowing)
            {
                return;
            }

            IsShowing = false;
            Phone.Current.Dialogs.Remove(this);
            ViewWindow.Detach();
            DismissEvent?.Invoke(this, EventArgs.Empty);
            dismissListener?.OnDismiss(this);
        }

        public virtual void Cancel()
        {
            if (!cancelled)
            {
                cancelled = true;
                CancelEvent?.Invoke(this, EventArgs.Empty);
                cancelListener?.OnCancel(this);
            }

            Dismiss();
        }
    }

    public class AlertDialog : Dialog
    {
        internal readonly SortedDictionary<int, (string Text, EventHandler<DialogClickEventArgs> Handler)> Buttons = new SortedDictionary<int, (string, EventHandler<DialogClickEventArgs>)>();

        protected internal AlertDialog(Context context) : base(context)
        {
        }

        internal string MessageText { get; private set; }

        public void SetMessage(string message) => MessageText = message;

        public void SetView(View view) => SetContentView(view);

        /// <summary>Clicking a button runs its handler, then the dialog closes.</summary>
        internal void Click(DialogButtonType which)
        {
            Buttons[(int)which].Handler?.Invoke(this, new DialogClickEventArgs((int)which));
            Dismiss();
        }

        public class Builder : Java.Lang.Object
        {
            private readonly Context context;
            private readonly List<Action<AlertDialog>> steps = new List<Action<AlertDialog>>();

            public Builder(Context context)
            {
                this.context = context;
            }

            public Builder SetTitle(int titleId) => Step(d => d.SetTitle(titleId));

            public Builder SetTitle(string title) => Step(d => d.SetTitle(title));

            public Builder SetMessage(int messageId) => Step(d => d.SetMessage(context.Resources.GetString(messageId)));

            public Builder SetMessage(string message) => Step(d => d.SetMessage(message));

            public Builder SetView(View view) => Step(d => d.SetView(view));

            public Builder SetView(int layoutResId) => Step(d => d.SetContentView(layoutResId));

            public Builder SetCancelable(bool cancelable) => Step(d => d.SetCancelable(cancelable));

            public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener) => Step(d => d.SetOnCancelListener(listener));

            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton(context.Resources.GetString(textId), handler);

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Positive, text, handler);

            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton(context.Resources.GetString(textId), handler);

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Negative, text, handler);

            public Builder SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler) => SetNeutralButton(context.Resources.GetString(textId), handler);

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Button(DialogButtonType.Neutral, text, handler);

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(context);
                foreach (var step in steps)
                {
                    step(dialog);
                }

                return dialog;
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }

            private Builder Button(DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler) => Step(d => d.Buttons[(int)which] = (text, handler));

            private Builder Step(Action<AlertDialog> step)
            {
                steps.Add(step);
                return this;
            }
        }
    }

    public sealed class PendingIntent : Java.Lang.Object
    {
        private readonly Context context;
        private readonly Intent intent;

        private PendingIntent(Context context, Intent intent)
        {
            this.context = context;
            this.intent = intent;
        }

        /// <summary>
        /// The requestCode and flags are ignored in this stub, so UpdateCurrent, CancelCurrent,
        /// NoCreate and OneShot have no effect and each call gives a new pending intent. Android
        /// uses them to find, update, cancel or limit an existing pending intent.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, new Intent(intent));

        public void Send() => Send(null, 0, null);

        /// <summary>Starts the activity; the fill-in gives the action when there is none, and its extras.</summary>
        public void Send(Context context, int code, Intent fillIn)
        {
            var merged = new Intent(intent);
            if (fillIn != null)
            {
                // Only the action and the extras come from the fill-in in this stub. Android's
                // fill-in can also supply the data, type, categories and other fields that the
                // stored intent lacks.
                merged.Action ??= fillIn.Action;
                merged.ExtrasBundle.PutAll(fillIn.ExtrasBundle);
            }

            Phone.Current.StartActivity(context ?? this.context, merged);
        }
    }
}
