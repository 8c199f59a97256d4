// Stand-in of the Android platform written for this project: the phone that hosts the app and takes the user's commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Net;
using Android.Nfc;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Text.Method;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Java.Lang;

namespace Android.Host
{
    /// <summary>A command the phone cannot carry out (unknown id, view not on the screen, no dialog...).</summary>
    public class PhoneException : System.Exception
    {
        public PhoneException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The stand-in phone. It runs the app on its own main thread (a looper with a SynchronizationContext), keeps the
    /// app's files under the data folder (files/, shared_prefs/, cache/), and takes one command at a time: each runs
    /// on the main thread, then the phone waits until the app is idle (no due message on the main looper, no queued
    /// thread-pool work and none of the app's work running on other threads, for QuietTime) or TimeLimit has passed.
    /// Commands that cannot be done throw PhoneException; an exception of the app's code stops the app (Crash, and
    /// Screen says so). Intents to other apps are written to Output as they happen. One phone exists at a time (Current).
    /// </summary>
    public sealed class Phone : IDisposable
    {
        private readonly Thread thread;
        private readonly List<(object Key, string Text)> notes = new List<(object, string)>();
        private readonly Dictionary<string, ISharedPreferences> preferences = new Dictionary<string, ISharedPreferences>();
        private readonly Dictionary<string, Java.Lang.Object> services;
        private int documents;
        private readonly AsyncLocal<bool> appWork;
        private int appWorkers;
        private int appWorkRuns;

        /// <param name="app">The app's assembly (with its generated Resource class).</param>
        /// <param name="appFolder">The folder with Properties/AndroidManifest.xml, Resources/ and Assets/.</param>
        /// <param name="dataFolder">The app's data on the phone (created when missing).</param>
        public Phone(Assembly app, string appFolder, string dataFolder)
        {
            if (Current != null)
            {
                throw new InvalidOperationException("Only one phone at a time: dispose the other one first.");
            }

            Current = this;
            try
            {
                AppFolder = Path.GetFullPath(appFolder);
                DataFolder = Path.GetFullPath(dataFolder);
                Directory.CreateDirectory(DataFolder);
                Culture = CultureInfo.CurrentCulture;
                UiCulture = CultureInfo.CurrentUICulture;
                AppResources = new AppResources(app, AppFolder, UiCulture);
                Manifest = new Manifest(Path.Combine(AppFolder, "Properties", "AndroidManifest.xml"), app, AppResources);
            }
            catch
            {
                Current = null;
                throw;
            }

            Resources = new Resources(AppResources);
            Assets = new AssetManager(AppResources);
            PackageManager = new PackageManager();
            ContentResolver = new ContentResolver();
            NfcAdapter = new NfcAdapter();
            // Only these four system services exist, so SystemService gives null for any other
            // name, such as the clipboard or notification service, where Android would return that
            // service's manager.
            services = new Dictionary<string, Java.Lang.Object>
            {
                [Context.ConnectivityService] = new ConnectivityManager(),
                [Context.VibratorService] = new Vibrator(),
                [Context.NfcService] = new NfcManager(),
                [Context.InputMethodService] = new InputMethodManager(),
            };
            Looper = new Looper { Crashed = OnCrash };
            Looper.MainLooper = Looper;
            Android.App.Application.SynchronizationContext = Looper.SynchronizationContext;
            appWork = new AsyncLocal<bool>(OnAppWork);
            thread = new Thread(() =>
            {
                appWork.Value = true;
                CultureInfo.CurrentCulture = Culture;
                CultureInfo.CurrentUICulture = UiCulture;
                Looper.Loop();
            })
            {
                IsBackground = true,
                Name = "main",
            };
            thread.Start();
        }

        public static Phone Current { get; private set; }

        /// <summary>Where intents to other apps (and the app's crash) are written.</summary>
        public TextWriter Output { get; set; } = TextWriter.Null;

        /// <summary>How long a command may take with the work it starts.</summary>
        public TimeSpan TimeLimit { get; set; } = TimeSpan.FromSeconds(10);

        /// <summary>How long the app must stay without work to count as idle.</summary>
        public TimeSpan QuietTime { get; set; } = TimeSpan.FromMilliseconds(400);

        public bool HasNfc { get; set; } = true;

        public bool NfcEnabled { get; set; } = true;

        public bool NetworkConnected { get; set; } = true;

        /// <summary>The exception that stopped the app, if it did.</summary>
        public System.Exception Crash { get; private set; }

        public string DataFolder { get; }

        internal string AppFolder { get; }
        internal CultureInfo Culture { get; }
        internal CultureInfo UiCulture { get; }
        internal AppResources AppResources { get; }
        internal Manifest Manifest { get; }
        internal Resources Resources { get; }
        internal AssetManager Assets { get; }
        internal PackageManager PackageManager { get; }
        internal ContentResolver ContentResolver { get; }
        internal NfcAdapter NfcAdapter { get; }
        internal Looper Looper { get; }
        internal List<Activity> Activities { get; } = new List<Activity>();
        internal List<Dialog> Dialogs { get; } = new List<Dialog>();
        internal Snackbar CurrentSnackbar { get; set; }
        internal Tag CurrentTag { get; private set; }
        internal Activity Top => Activities.LastOrDefault();
        internal Dialog TopDialog => Dialogs.LastOrDefault(d => !d.Hidden && (d.Owner == null || d.Owner == Top));

        /// <summary>Creates the application (manifest class, OnCreate) if needed and launches the MAIN/LAUNCHER activity.</summary>
        public void Start() => Command(() =>
        {
            if (Top != null)
            {
                throw new PhoneException("The app is already running.");
            }

            var launcher = Manifest.Activities.FirstOrDefault(a => a.Filters.Any(f => f.ActionList.Contains(Intent.ActionMain) && f.CategoryList.Contains(Intent.CategoryLauncher)))
                ?? throw new PhoneException("The manifest names no MAIN/LAUNCHER activity.");
            EnsureApplication();
            Launch(launcher, new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher).SetComponent(launcher.Component).AddFlags(ActivityFlags.NewTask));
        }, false);

        /// <summary>What the screen shows: see the README of the stand-in (Screen.cs) for the format.</summary>
        public string Screen()
        {
            if (Crash != null)
            {
                return Android.Host.Screen.Crashed(Crash);
            }

            string text = null;
            var done = new ManualResetEventSlim();
            Looper.Post(() =>
            {
                try
                {
                    text = Android.Host.Screen.Render(this, TakeNotes());
                }
                finally
                {
                    done.Set();
                }
            }, 0);
            return !done.Wait(TimeLimit) ? "The app is not responding.\n" : Crash != null ? Android.Host.Screen.Crashed(Crash) : text;
        }

        public void Tap(string id) => Command(() => Click(FindShown(id), id));

        /// <summary>Replaces the text of an edit field as typing would, the cursor at its end.</summary>
        public void Type(string id, string text) => Command(() =>
        {
            var view = FindShown(id) as TextView ?? throw new PhoneException(id + " is not a text field.");
            RequireEnabled(view, id);
            (view.Context as Activity ?? Top).CurrentFocus = view;
            view.Type(text ?? string.Empty);
        });

        /// <summary>Selects a position of a spinner, a tab layout or a view pager.</summary>
        public void Select(string id, int position) => Command(() =>
        {
            var view = FindShown(id);
            RequireEnabled(view, id);
            var count = view switch
            {
                AbsSpinner spinner => spinner.Count,
                TabLayout tabs => tabs.TabCount,
                ViewPager pager => pager.Adapter?.Count ?? 0,
                _ => throw new PhoneException(id + " is not a spinner or tabs."),
            };
            if (position < 0 || position >= count)
            {
                throw new PhoneException($"{id} has no position {position} (it has {count}).");
            }

            switch (view)
            {
                case AbsSpinner spinner:
                    spinner.SetSelection(position);
                    break;
                case TabLayout tabs:
                    tabs.SelectTab(position);
                    break;
                default:
                    ((ViewPager)view).CurrentItem = position;
                    break;
            }
        });

        /// <summary>Taps the item at a position of a list, or the view with childId inside that item.</summary>
        public void Item(string id, int position, string childId = null) => Command(() =>
        {
            var list = FindShown(id) as RecyclerView ?? throw new PhoneException(id + " is not a list.");
            list.EnsureLayout();
            var holder = list.FindViewHolderForAdapterPosition(position) ?? throw new PhoneException($"{id} has no item {position} (it has {list.Holders.Count}).");
            var target = childId == null ? holder.ItemView : Descendants(holder.ItemView).FirstOrDefault(v => v.Id == IdOf(childId) && v.IsShown)
                ?? throw new PhoneException($"item {position} of {id} shows no {childId}.");
            Click(target, childId ?? id);
        });

        /// <summary>Selects an options menu item, "home" (the toolbar's home/up button, android.R.id.home) or a drawer item.</summary>
        public void Menu(string id) => Command(() =>
        {
            if (TopDialog != null)
            {
                throw new PhoneException("A dialog is open.");
            }

            var activity = Top;
            if (id == "home")
            {
                var toolbar = (activity as AppCompatActivity)?.ActionBarToolbar;
                if (toolbar == null || !toolbar.HomeButton || !toolbar.IsShown)
                {
                    throw new PhoneException("There is no home button.");
                }

                activity.DispatchOptionsItemSelected(new Android.Views.MenuItem { ItemId = Android.Resource.Id.Home });
                return;
            }

            var itemId = IdOf(id);
            var item = activity.OptionsMenu?.Shown.FirstOrDefault(i => i.ItemId == itemId);
            if (item != null)
            {
                RequireEnabled(item, id);
                if (item.Overflow)
                {
                    activity.DispatchPrepareOptionsMenu(activity.OptionsMenu);
                }

                activity.DispatchOptionsItemSelected(item);
                return;
            }

            foreach (var navigation in Descendants(activity.ContentWindow.Root).OfType<NavigationView>())
            {
                var navigationItem = navigation.Items.Shown.FirstOrDefault(i => i.ItemId == itemId);
                if (navigation.Visibility != ViewStates.Visible || navigationItem == null)
                {
                    continue;
                }

                if (!navigation.IsShown)
                {
                    var pane = (View)navigation;
                    while (pane.Parent != null && !(pane.Parent is DrawerLayout))
                    {
                        pane = (View)pane.Parent;
                    }

                    if (!(pane.Parent is DrawerLayout drawer) || drawer.DrawerLockMode == DrawerLayout.LockModeLockedClosed || !drawer.IsShown)
                    {
                        throw new PhoneException(id + " is not on the screen.");
                    }

                    drawer.OpenDrawer(pane);
                }

                RequireEnabled(navigationItem, id);
                navigation.Select(navigationItem);
                return;
            }

            throw new PhoneException("There is no menu item " + id + ".");
        });

        /// <summary>The back key: cancels the open dialog if it can be cancelled, else goes to the activity.</summary>
        public void Back() => Command(() =>
        {
            var dialog = TopDialog;
            if (dialog == null)
            {
                Top.OnBackPressed();
            }
            else if (dialog.Cancelable)
            {
                dialog.Cancel();
            }
        });

        /// <summary>Clicks a button (positive, negative or neutral) of the open alert dialog.</summary>
        public void Dialog(string button) => Command(() =>
        {
            var dialog = TopDialog as AlertDialog ?? throw new PhoneException("No dialog with buttons is open.");
            if (!Enum.TryParse<DialogButtonType>(button, true, out var which) || !dialog.Buttons.ContainsKey((int)which))
            {
                throw new PhoneException("The dialog has no " + button + " button.");
            }

            dialog.Click(which);
        });

        /// <summary>Taps the action of the snackbar on the screen.</summary>
        public void Snackbar() => Command(() =>
        {
            var snackbar = CurrentSnackbar;
            if (snackbar == null || !snackbar.IsShownOrQueued || snackbar.ActionText == null || TopDialog != null)
            {
                throw new PhoneException("No snackbar with an action is on the screen.");
            }

            snackbar.Act();
        });

        /// <summary>Holds the phone to a device whose NFC memory is the file (hex text); the tag stays in range until the next one.</summary>
        public void Tag(string file) => Command(() =>
        {
            var path = Path.GetFullPath(file);
            if (!File.Exists(path))
            {
                throw new PhoneException("No such file: " + file);
            }

            if (!HasNfc || !NfcEnabled)
            {
                Note("note \"NFC is off: the tag is not read\"");
                return;
            }

            var tag = new Tag(path);
            CurrentTag = tag;
            var activity = NfcAdapter.DispatchActivity;
            // Only an activity with foreground dispatch receives the tag here. Android would also
            // start or deliver to an activity whose manifest filters match NDEF_DISCOVERED,
            // TECH_DISCOVERED or TAG_DISCOVERED. In this stub such a filter has no effect, and the
            // tag only leaves a note.
            if (activity == null || activity != Top || activity.State != ActivityState.Resumed)
            {
                Note("note \"no app reads the tag\"");
                return;
            }

            // The intent always has ACTION_TAG_DISCOVERED and carries only EXTRA_TAG, whatever
            // filters and tech lists were passed to EnableForegroundDispatch. Android sends the
            // NDEF or TECH action that matched and also adds EXTRA_ID with the tag's UID.
            var found = new Intent(NfcAdapter.ActionTagDiscovered);
            found.PutExtra(NfcAdapter.ExtraTag, tag);
            NfcAdapter.DispatchIntent.Send(activity, 0, found);
            // Handed once the activity has had the intent and is resumed again: the launch is posted before this.
            Looper.Post(tag.Handed.Set, 0);
        }, false);

        /// <summary>Another app asks this one to view the file: ACTION_VIEW with a content URI, to the app's matching activity.</summary>
        public void Open(string file) => Command(() =>
        {
            var path = Path.GetFullPath(file);
            if (!File.Exists(path))
            {
                throw new PhoneException("No such file: " + file);
            }

            var uri = $"content://phone.documents/document/{++documents}/{System.Uri.EscapeDataString(Path.GetFileName(path))}";
            ContentResolver.Add(uri, path);
            var intent = new Intent(Intent.ActionView).SetDataAndType(Android.Net.Uri.Parse(uri), MimeTypes.Of(path)).AddFlags(ActivityFlags.NewTask | ActivityFlags.GrantReadUriPermission);
            var target = ResolveOwn(intent) ?? throw new PhoneException("The app does not open " + Path.GetFileName(path) + ".");
            EnsureApplication();
            var top = Top;
            if (top?.State == ActivityState.Resumed)
            {
                top.PerformPause();
                top.PerformStop();
            }

            Launch(target, intent);
        }, false);

        public void Nfc(bool on) => NfcEnabled = on;

        public void Network(bool on) => NetworkConnected = on;

        public void Dispose()
        {
            // Switching the phone off ends the app's activities first, so the app lets go of what it holds.
            if (Crash == null)
            {
                Command(FinishTask, false);
            }

            Looper.Quit();
            thread.Join(TimeLimit);
            Android.App.Application.Context = null;
            Looper.MainLooper = null;
            Current = null;
        }

        internal Java.IO.File Folder(string name)
        {
            var path = Path.Combine(DataFolder, name);
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }

        internal ISharedPreferences Preferences(string name)
        {
            lock (preferences)
            {
                if (!preferences.TryGetValue(name, out var file))
                {
                    file = new SharedPreferencesFile(Path.Combine(DataFolder, "shared_prefs", name + ".xml"));
                    preferences[name] = file;
                }

                return file;
            }
        }

        internal Java.Lang.Object SystemService(string name) => services.TryGetValue(name, out var service) ? service : null;

        internal void Note(string text) => Note(null, text);

        internal void Note(object key, string text)
        {
            lock (notes)
            {
                notes.Add((key, text));
            }
        }

        internal void Unnote(object key)
        {
            lock (notes)
            {
                notes.RemoveAll(n => n.Key == key);
            }
        }

        internal string IdName(int id) => AppResources.IdName(id);

        internal string ResourceName(int id) => AppResources.NameOf(id, null);

        internal int AppId(string name) => AppResources.IdOf("id", name);

        internal int ResourceId(string reference) => AppResources.IdOfReference(reference);

        /// <summary>An explicit intent goes to the app's activity; other apps come before the app's own intent filters.</summary>
        internal (ComponentName Component, ActivityInfo Activity)? Resolve(Intent intent)
        {
            if (intent.Component != null)
            {
                var info = Manifest.Activities.FirstOrDefault(a => a.Name == intent.Component.ClassName);
                return info == null ? null : (info.Component, info);
            }

            // When both another app and one of this app's activities match, this stub always picks
            // the other app. Android would instead let the user choose among all the matching
            // activities.
            var other = OtherApp(intent);
            if (other != null)
            {
                return (other, null);
            }

            var own = ResolveOwn(intent);
            return own == null ? null : (own.Component, own);
        }

        internal void StartActivity(Context from, Intent intent)
        {
            var target = Resolve(intent) ?? throw new ActivityNotFoundException("No Activity found to handle Intent { " + intent + " }");
            if (target.Activity != null)
            {
                Looper.Post(() => Launch(target.Activity, intent), 0);
                return;
            }

            lock (Output)
            {
                Output.WriteLine(Describe(intent, target.Component));
            }

            Looper.Post(() =>
            {
                var top = Top;
                if (top?.State == ActivityState.Resumed)
                {
                    top.PerformPause();
                    top.PerformStop();
                    // The user is treated as returning at once from the other app. The top
                    // activity goes through pause, stop, restart and resume within the same posted
                    // message. On Android it would stay stopped until the user actually came back.
                    BringUp(top);
                }
            }, 0);
        }

        internal void Finish(Activity activity)
        {
            if (!Activities.Contains(activity))
            {
                return;
            }

            var wasTop = activity == Top;
            if (activity.State == ActivityState.Resumed)
            {
                activity.PerformPause();
            }

            Activities.Remove(activity);
            if (wasTop && Top != null)
            {
                BringUp(Top);
            }

            Destroy(activity);
        }

        internal void FinishTask()
        {
            foreach (var activity in Enumerable.Reverse(Activities).ToList())
            {
                Destroy(activity);
            }
        }

        /// <summary>A content URI for a file under a root of the provider's paths XML (files-path, cache-path, root-path).</summary>
        internal Android.Net.Uri FileProviderUri(string authority, Java.IO.File file)
        {
            if (!Manifest.Providers.TryGetValue(authority, out var paths) || paths == null)
            {
                throw new IllegalArgumentException("Couldn't find meta-data for provider with authority " + authority);
            }

            var path = Path.GetFullPath(file.Path);
            foreach (var root in AppResources.Xml(paths.Substring(paths.IndexOf('/') + 1)).Elements())
            {
                // Only files-path, cache-path and root-path are mapped to folders; any other
                // element is skipped. The AndroidX FileProvider also accepts roots such as
                // external-path, external-files-path and external-cache-path.
                var dir = root.Name.LocalName switch
                {
                    "files-path" => Folder("files").Path,
                    "cache-path" => Folder("cache").Path,
                    "root-path" => "/",
                    _ => null,
                };
                var rootDir = dir == null ? null : Path.GetFullPath(Path.Combine(dir, (string)root.Attribute("path") ?? string.Empty)).TrimEnd('/') + "/";
                if (rootDir != null && path.StartsWith(rootDir, StringComparison.Ordinal))
                {
                    var uri = $"content://{authority}/{System.Uri.EscapeDataString((string)root.Attribute("name"))}/{string.Join("/", path.Substring(rootDir.Length).Split('/').Select(System.Uri.EscapeDataString))}";
                    ContentResolver.Add(uri, path);
                    return Android.Net.Uri.Parse(uri);
                }
            }

            throw new IllegalArgumentException("Failed to find configured root that contains " + path);
        }

        internal static IEnumerable<View> Descendants(View view) => new[] { view }.Concat(view.Children.SelectMany(Descendants));

        private static void BringUp(Activity activity)
        {
            if (activity.State == ActivityState.Stopped)
            {
                activity.PerformRestart();
            }

            if (activity.State != ActivityState.Resumed)
            {
                activity.PerformResume();
            }
        }

        private static void RequireEnabled(object target, string id)
        {
            if (target is View { Enabled: false } || target is IMenuItem { IsEnabled: false })
            {
                throw new PhoneException(id + " is disabled.");
            }
        }

        private static void Click(View view, string id)
        {
            RequireEnabled(view, id);
            // The first http or https address anywhere in the text is opened, whatever span it
            // sits in. On Android, LinkMovementMethod acts on the clickable span under the touch,
            // so links without a URL span, or a second link in the text, behave differently there.
            if (view is TextView { MovementMethod: LinkMovementMethod } link && Regex.Match(link.Text, @"https?://\S+") is { Success: true } address)
            {
                link.Context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(address.Value)));
                return;
            }

            for (var target = view; target != null; target = target.Parent as View)
            {
                if (target.HasClickHandler)
                {
                    target.PerformClick();
                    return;
                }
            }

            throw new PhoneException(id + " does not react to a tap.");
        }

        /// <summary>The apps on the phone besides this one: a chooser, settings, a share target, a browser and a viewer.</summary>
        private ComponentName OtherApp(Intent intent)
        {
            var action = intent?.Action ?? string.Empty;
            string app = null;
            if (action == Intent.ActionChooser)
            {
                app = "android";
            }
            else if (action.StartsWith("android.settings.", StringComparison.Ordinal))
            {
                app = "phone.settings";
            }
            else if (action == Intent.ActionSend || action == "android.intent.action.SEND_MULTIPLE" || action == "android.intent.action.SENDTO")
            {
                app = "phone.share";
            }
            else if (action == Intent.ActionView)
            {
                var type = intent.Type ?? (intent.Data == null ? null : ContentResolver.GetType(intent.Data) ?? MimeTypes.Of(intent.Data.Path ?? string.Empty));
                if (intent.Scheme == "http" || intent.Scheme == "https")
                {
                    app = "phone.browser";
                }
                else if (type != null && (type == "application/pdf" || type.StartsWith("text/", StringComparison.Ordinal) || type.StartsWith("image/", StringComparison.Ordinal)))
                {
                    app = "phone.viewer";
                }
            }

            return app == null ? null : new ComponentName(app, app + ".MainActivity");
        }

        private ActivityInfo ResolveOwn(Intent intent)
        {
            var implicitIntent = new Intent(intent);
            if (!implicitIntent.Categories.Contains(Intent.CategoryDefault))
            {
                implicitIntent.AddCategory(Intent.CategoryDefault);
            }

            return Manifest.Activities.FirstOrDefault(a => a.Filters.Any(f => f.Matches(implicitIntent)));
        }

        private string Describe(Intent intent, ComponentName to)
        {
            if (intent.Action != Intent.ActionChooser)
            {
                return $"intent {intent} -> {to.PackageName}";
            }

            var inner = intent.ExtrasBundle.GetParcelable(Intent.ExtraIntent) as Intent;
            return $"intent chooser {Android.Host.Screen.Quote(intent.GetStringExtra(Intent.ExtraTitle))}: {inner} -> {OtherApp(inner)?.PackageName ?? "no app"}";
        }

        private void EnsureApplication()
        {
            if (Android.App.Application.Context == null)
            {
                var application = (Android.App.Application)JavaTypes.Create(Manifest.ApplicationType);
                Android.App.Application.Context = application;
                application.OnCreate();
            }
        }

        /// <summary>Starts an activity of the app, or hands the intent to the running one (single task, single top).</summary>
        private void Launch(ActivityInfo info, Intent intent)
        {
            var top = Top;
            // With FLAG_ACTIVITY_CLEAR_TOP, an existing instance always gets the intent through
            // PerformNewIntent here. On Android, a standard launch-mode activity without
            // FLAG_ACTIVITY_SINGLE_TOP is instead finished and created again with the new intent.
            var existing = info.LaunchMode >= LaunchMode.SingleTask || intent.Flags.HasFlag(ActivityFlags.ClearTop)
                ? Activities.LastOrDefault(a => a.Info == info && !a.IsFinishing)
                : (info.LaunchMode == LaunchMode.SingleTop || intent.Flags.HasFlag(ActivityFlags.SingleTop)) && top?.Info == info && !top.IsFinishing ? top : null;
            if (existing != null)
            {
                // Activities above the reused one are destroyed from the top down, before the
                // reused activity is paused and given its new intent. Their ordering relative to
                // that pause may differ from the callback order on Android.
                foreach (var above in Activities.Skip(Activities.IndexOf(existing) + 1).Reverse().ToList())
                {
                    Destroy(above);
                }

                if (existing.State == ActivityState.Resumed)
                {
                    existing.PerformPause();
                }

                existing.PerformNewIntent(intent);
                BringUp(existing);
                return;
            }

            if (top?.State == ActivityState.Resumed)
            {
                top.PerformPause();
            }

            var activity = (Activity)JavaTypes.Create(info.Type);
            activity.Attach(info, intent);
            Activities.Add(activity);
            activity.PerformCreate();
            activity.PerformStart();
            activity.PerformResume();
            if (top?.State == ActivityState.Paused)
            {
                top.PerformStop();
            }
        }

        private void Destroy(Activity activity)
        {
            if (activity.State == ActivityState.Resumed)
            {
                activity.PerformPause();
            }

            if (activity.State == ActivityState.Paused || activity.State == ActivityState.Started)
            {
                activity.PerformStop();
            }

            Activities.Remove(activity);
            activity.PerformDestroy();
            Dialogs.RemoveAll(d => d.Owner == activity);
        }

        private View FindShown(string idName)
        {
            var id = IdOf(idName);
            var root = TopDialog?.Root ?? Top.ContentWindow.Root;
            return Descendants(root).FirstOrDefault(v => v.Id == id && v.IsShown) ?? throw new PhoneException(idName + " is not on the screen.");
        }

        private int IdOf(string name)
        {
            var id = AppResources.IdOf("id", name);
            return id != 0 ? id : throw new PhoneException("Unknown id " + name + ".");
        }

        private List<string> TakeNotes()
        {
            lock (notes)
            {
                var taken = notes.Select(n => n.Text).ToList();
                notes.Clear();
                return taken;
            }
        }

        /// <summary>
        /// A crash here clears the activities, dialogs and queued messages without calling any
        /// lifecycle method. Android kills the process outright, so no OnPause, OnStop or OnDestroy
        /// runs there either.
        /// </summary>
        private void OnCrash(System.Exception e)
        {
            Crash = e;
            Looper.Dead = true;
            Looper.Clear();
            Activities.Clear();
            Dialogs.Clear();
            CurrentSnackbar = null;
            lock (Output)
            {
                Output.WriteLine("The app has stopped: " + e);
            }
        }

        private void Command(Action action, bool needsApp = true)
        {
            if (Crash != null)
            {
                throw new PhoneException("The app has stopped.");
            }

            var deadline = Looper.Now + (long)TimeLimit.TotalMilliseconds;
            PhoneException error = null;
            var done = new ManualResetEventSlim();
            Looper.Post(() =>
            {
                try
                {
                    if (needsApp && Top == null)
                    {
                        throw new PhoneException("The app is closed.");
                    }

                    action();
                }
                catch (PhoneException e)
                {
                    error = e;
                }
                finally
                {
                    done.Set();
                }
            }, 0);
            if (!done.Wait(TimeLimit))
            {
                return;
            }

            if (error != null)
            {
                throw error;
            }

            WaitIdle(deadline);
        }

        /// <summary>Counts the app's work on other threads: the main thread's context flows into the tasks and threads it starts.</summary>
        private void OnAppWork(AsyncLocalValueChangedArgs<bool> change)
        {
            if (change.ThreadContextChanged && Thread.CurrentThread != thread)
            {
                if (change.CurrentValue)
                {
                    Interlocked.Increment(ref appWorkRuns);
                    Interlocked.Increment(ref appWorkers);
                }
                else if (change.PreviousValue)
                {
                    Interlocked.Decrement(ref appWorkers);
                }
            }
        }

        private void WaitIdle(long deadline)
        {
            var quietSince = Looper.Now;
            var runs = Looper.Runs;
            var appRuns = appWorkRuns;
            while (Looper.Now < deadline && Crash == null)
            {
                Thread.Sleep(5);
                if (Looper.Busy || Looper.HasMessagesDueBy(deadline) || ThreadPool.PendingWorkItemCount > 0 || appWorkers > 0
                    || Looper.Runs != runs || appWorkRuns != appRuns)
                {
                    quietSince = Looper.Now;
                    runs = Looper.Runs;
                    appRuns = appWorkRuns;
                }
                else if (Looper.Now - quietSince >= QuietTime.TotalMilliseconds)
                {
                    return;
                }
            }
        }
    }
}
