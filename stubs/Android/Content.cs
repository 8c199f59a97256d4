// Stand-in of the Android platform written for this project: contexts, intents, files, preferences, content and resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.Database;
using Android.Host;
using Android.OS;

namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0,
        WorldReadable = 1,
        WorldWriteable = 2,
        Append = 32768,
    }

    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 0x1,
        GrantWriteUriPermission = 0x2,
        ClearTask = 0x8000,
        ClearTop = 0x4000000,
        NewTask = 0x10000000,
        SingleTop = 0x20000000,
        NoHistory = 0x40000000,
    }

    /// <summary>Access to the phone for the app: its files live in DATA/files, preferences in DATA/shared_prefs.</summary>
    public abstract class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";
        public const string InputMethodService = "input_method";
        public const string NfcService = "nfc";
        public const string VibratorService = "vibrator";

        public virtual Context ApplicationContext => Android.App.Application.Context;

        public virtual string PackageName => Phone.Current.Manifest.Package;

        public virtual PackageManager PackageManager => Phone.Current.PackageManager;

        public virtual Resources Resources => Phone.Current.Resources;

        public virtual ContentResolver ContentResolver => Phone.Current.ContentResolver;

        public virtual AssetManager Assets => Phone.Current.Assets;

        public virtual Looper MainLooper => Looper.MainLooper;

        public virtual Java.IO.File FilesDir => Phone.Current.Folder("files");

        public virtual Java.IO.File CacheDir => Phone.Current.Folder("cache");

        public string GetString(int resId) => Resources.GetString(resId);

        public virtual Stream OpenFileInput(string name)
        {
            var path = GetFileStreamPath(name).Path;
            if (!File.Exists(path))
            {
                throw new Java.IO.FileNotFoundException(path + " (No such file or directory)");
            }

            return new FileStream(path, FileMode.Open, FileAccess.Read);
        }

        /// <summary>
        /// The world-readable and world-writeable modes are ignored in this stub. Android rejects
        /// them. Only Append changes behaviour: it adds to the file instead of replacing it.
        /// </summary>
        public virtual Stream OpenFileOutput(string name, FileCreationMode mode) =>
            new FileStream(GetFileStreamPath(name).Path, mode.HasFlag(FileCreationMode.Append) ? FileMode.Append : FileMode.Create, FileAccess.Write);

        public virtual bool DeleteFile(string name)
        {
            var path = GetFileStreamPath(name).Path;
            if (!File.Exists(path))
            {
                return false;
            }

            File.Delete(path);
            return true;
        }

        public virtual string[] FileList() => Directory.GetFileSystemEntries(FilesDir.Path).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();

        public virtual Java.IO.File GetFileStreamPath(string name)
        {
            if (name.Contains('/'))
            {
                throw new Java.Lang.IllegalArgumentException("File " + name + " contains a path separator");
            }

            return new Java.IO.File(FilesDir, name);
        }

        /// <summary>
        /// The mode is ignored in this stub, and the same name always gives the same file. Android
        /// rejects the world-readable and world-writeable modes.
        /// </summary>
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => Phone.Current.Preferences(name);

        public virtual Java.Lang.Object GetSystemService(string name) => Phone.Current.SystemService(name);

        public virtual void StartActivity(Intent intent) => Phone.Current.StartActivity(this, intent);
    }

    public class ContextWrapper : Context
    {
    }

    public class ActivityNotFoundException : Android.Util.AndroidRuntimeException
    {
        public ActivityNotFoundException(string message) : base(message)
        {
        }
    }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(string packageName, string className)
        {
            PackageName = packageName;
            ClassName = className;
        }

        public string PackageName { get; }

        public string ClassName { get; }

        public override string ToString() => PackageName + "/" + ClassName;
    }

    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraTitle = "android.intent.extra.TITLE";
        public const string ExtraIntent = "android.intent.extra.INTENT";

        internal readonly Bundle ExtrasBundle = new Bundle();

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Context packageContext, Type type)
        {
            Component = new ComponentName(packageContext.PackageName, JavaTypes.NameOf(type));
        }

        public Intent(Intent other)
        {
            Action = other.Action;
            Data = other.Data;
            Type = other.Type;
            Flags = other.Flags;
            Component = other.Component;
            Categories = new List<string>(other.Categories);
            ExtrasBundle.PutAll(other.ExtrasBundle);
        }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; set; }

        public string Type { get; private set; }

        public string Scheme => Data?.Scheme;

        public ActivityFlags Flags { get; private set; }

        public ComponentName Component { get; private set; }

        public ICollection<string> Categories { get; private set; } = new List<string>();

        public Bundle Extras => ExtrasBundle.Size() == 0 ? null : new Bundle(ExtrasBundle);

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        /// <summary>Sets the MIME type and clears the data, as the platform does.</summary>
        public Intent SetType(string type)
        {
            Type = type;
            Data = null;
            return this;
        }

        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            Type = null;
            return this;
        }

        public Intent SetDataAndType(Android.Net.Uri data, string type)
        {
            Data = data;
            Type = type;
            return this;
        }

        public Intent SetComponent(ComponentName component)
        {
            Component = component;
            return this;
        }

        public Intent AddCategory(string category)
        {
            Categories.Add(category);
            return this;
        }

        public Intent PutExtra(string name, string value) => Put(name, value);

        public Intent PutExtra(string name, int value) => Put(name, value);

        public Intent PutExtra(string name, bool value) => Put(name, value);

        public Intent PutExtra(string name, IParcelable value) => Put(name, value);

        public Intent PutExtras(Bundle extras)
        {
            ExtrasBundle.PutAll(extras);
            return this;
        }

        public bool HasExtra(string name) => ExtrasBundle.ContainsKey(name);

        public string GetStringExtra(string name) => ExtrasBundle.GetString(name);

        public int GetIntExtra(string name, int defaultValue) => ExtrasBundle.GetInt(name, defaultValue);

        public bool GetBooleanExtra(string name, bool defaultValue) => ExtrasBundle.GetBoolean(name, defaultValue);

        public Java.Lang.Object GetParcelableExtra(string name) => ExtrasBundle.GetParcelable(name) as Java.Lang.Object;

        /// <summary>
        /// The package manager argument is ignored in this stub, and the phone resolves the intent
        /// itself.
        /// </summary>
        public ComponentName ResolveActivity(PackageManager pm) => Phone.Current.Resolve(this)?.Component;

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            chooser.PutExtra(ExtraIntent, target);
            chooser.PutExtra(ExtraTitle, title);
            return chooser;
        }

        private Intent Put(string name, object value)
        {
            ExtrasBundle.Values[name] = value;
            return this;
        }

        public override string ToString()
        {
            var parts = new List<string>();
            if (Action != null)
            {
                parts.Add(Action);
            }

            if (Data != null)
            {
                parts.Add("data=" + Data);
            }

            if (Type != null)
            {
                parts.Add("type=" + Type);
            }

            if (Component != null)
            {
                parts.Add("component=" + Component);
            }

            parts.AddRange(ExtrasBundle.Values.Where(e => e.Key != ExtraIntent).Select(e => e.Key + "=" + e.Value));
            return string.Join(" ", parts);
        }
    }

    public class IntentFilter : Java.Lang.Object
    {
        internal readonly List<string> ActionList = new List<string>();
        internal readonly List<string> CategoryList = new List<string>();
        internal readonly List<string> SchemeList = new List<string>();
        internal readonly List<string> TypeList = new List<string>();
        internal readonly List<string> HostList = new List<string>();
        internal readonly List<string> PathPatternList = new List<string>();

        public IntentFilter()
        {
        }

        public IntentFilter(string action)
        {
            AddAction(action);
        }

        public void AddAction(string action) => ActionList.Add(action);

        public void AddCategory(string category) => CategoryList.Add(category);

        public void AddDataScheme(string scheme) => SchemeList.Add(scheme);

        public void AddDataType(string type) => TypeList.Add(type);

        /// <summary>Matches as the platform does: action, categories, then scheme (host, path pattern) and MIME type.</summary>
        internal bool Matches(Intent intent)
        {
            if (!ActionList.Contains(intent.Action) || intent.Categories.Any(c => !CategoryList.Contains(c)))
            {
                return false;
            }

            var scheme = intent.Scheme;
            var type = intent.Type ?? (scheme == ContentResolver.SchemeContent ? Phone.Current.ContentResolver.GetType(intent.Data) : null);
            if (TypeList.Count == 0 && SchemeList.Count == 0)
            {
                return type == null && intent.Data == null;
            }

            if (SchemeList.Count > 0)
            {
                if (!SchemeList.Contains(scheme ?? string.Empty)
                    || (HostList.Count > 0 && !HostList.Any(h => h == "*" || h == intent.Data?.Host))
                    || (PathPatternList.Count > 0 && !PathPatternList.Any(p => PathMatches(p, intent.Data?.Path ?? string.Empty))))
                {
                    return false;
                }
            }
            else if (scheme != null && scheme != ContentResolver.SchemeContent && scheme != ContentResolver.SchemeFile)
            {
                return false;
            }

            return TypeList.Count == 0 ? type == null : type != null && TypeList.Any(t => TypeMatches(t, type));
        }

        private static bool TypeMatches(string pattern, string type) =>
            pattern == "*/*" || pattern == "*" || string.Equals(pattern, type, StringComparison.OrdinalIgnoreCase)
            || (pattern.EndsWith("/*") && type.StartsWith(pattern.Substring(0, pattern.Length - 1), StringComparison.OrdinalIgnoreCase));

        /// <summary>The platform's path pattern: "." any character, "*" repeats the one before, "\\" escapes.</summary>
        private static bool PathMatches(string pattern, string path)
        {
            var p = pattern.Replace("\\\\", "\\");
            var regex = new System.Text.StringBuilder("^");
            for (var i = 0; i < p.Length; i++)
            {
                var c = p[i];
                regex.Append(c == '\\' && i + 1 < p.Length ? System.Text.RegularExpressions.Regex.Escape(p[++i].ToString()) : c == '.' || c == '*' ? c.ToString() : System.Text.RegularExpressions.Regex.Escape(c.ToString()));
            }

            return System.Text.RegularExpressions.Regex.IsMatch(path, regex.Append('$').ToString());
        }
    }

    public enum DialogButtonType
    {
        Neutral = -3,
        Negative = -2,
        Positive = -1,
    }

    public interface IDialogInterface
    {
        void Cancel();

        void Dismiss();
    }

    public interface IDialogInterfaceOnCancelListener
    {
        void OnCancel(IDialogInterface dialog);
    }

    public interface IDialogInterfaceOnDismissListener
    {
        void OnDismiss(IDialogInterface dialog);
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }

    /// <summary>Serves the content URIs the phone hands out (the app's FileProvider files and files that other apps open) and file URIs.</summary>
    public class ContentResolver : Java.Lang.Object
    {
        public const string SchemeContent = "content";
        public const string SchemeFile = "file";
        public const string SchemeAndroidResource = "android.resource";

        internal readonly Dictionary<string, string> Files = new Dictionary<string, string>();

        internal ContentResolver()
        {
        }

        /// <summary>
        /// Projection, selection, selection arguments and sort order are all ignored in this stub.
        /// Each known file gives one row with the display name and size columns, whereas Android
        /// passes these arguments on to the content provider.
        /// </summary>
        public ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            var path = uri.Scheme == SchemeContent ? PathOf(uri) : null;
            if (path == null || !File.Exists(path))
            {
                return null;
            }

            var cursor = new MatrixCursor(new[] { Android.Provider.IOpenableColumns.DisplayName, Android.Provider.IOpenableColumns.Size });
            cursor.AddRow(new object[] { Path.GetFileName(path), new FileInfo(path).Length });
            return cursor;
        }

        public Stream OpenInputStream(Android.Net.Uri uri)
        {
            var path = PathOf(uri);
            if (path == null || !File.Exists(path))
            {
                throw new Java.IO.FileNotFoundException("No content provider: " + uri);
            }

            return new FileStream(path, FileMode.Open, FileAccess.Read);
        }

        public string GetType(Android.Net.Uri uri) => uri.Scheme == SchemeContent && PathOf(uri) is string path ? MimeTypes.Of(path) : null;

        internal void Add(string uri, string path)
        {
            lock (Files)
            {
                Files[uri] = path;
            }
        }

        internal string PathOf(Android.Net.Uri uri)
        {
            if (uri.Scheme == SchemeFile)
            {
                return uri.Path;
            }

            lock (Files)
            {
                return Files.TryGetValue(uri.ToString(), out var path) ? path : null;
            }
        }
    }

    public interface ISharedPreferences
    {
        IDictionary<string, object> All { get; }

        bool Contains(string key);

        bool GetBoolean(string key, bool defValue);

        int GetInt(string key, int defValue);

        long GetLong(string key, long defValue);

        float GetFloat(string key, float defValue);

        string GetString(string key, string defValue);

        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutBoolean(string key, bool value);

        ISharedPreferencesEditor PutInt(string key, int value);

        ISharedPreferencesEditor PutLong(string key, long value);

        ISharedPreferencesEditor PutFloat(string key, float value);

        ISharedPreferencesEditor PutString(string key, string value);

        ISharedPreferencesEditor Remove(string key);

        ISharedPreferencesEditor Clear();

        bool Commit();

        void Apply();
    }

    /// <summary>Preferences kept as DATA/shared_prefs/NAME.xml in the platform's own format.</summary>
    internal sealed class SharedPreferencesFile : ISharedPreferences
    {
        private readonly string path;
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public SharedPreferencesFile(string path)
        {
            this.path = path;
            if (File.Exists(path))
            {
                foreach (var e in XDocument.Load(path).Root.Elements())
                {
                    var name = (string)e.Attribute("name");
                    var value = (string)e.Attribute("value");
                    // Elements other than boolean, int, long and float are read as their text. A
                    // string set, which Android stores as a set element with string children,
                    // therefore comes back here as one concatenated string instead of a set.
                    values[name] = e.Name.LocalName switch
                    {
                        "boolean" => bool.Parse(value),
                        "int" => int.Parse(value, CultureInfo.InvariantCulture),
                        "long" => long.Parse(value, CultureInfo.InvariantCulture),
                        "float" => float.Parse(value, CultureInfo.InvariantCulture),
                        _ => e.Value,
                    };
                }
            }
        }

        public IDictionary<string, object> All
        {
            get
            {
                lock (values)
                {
                    return new Dictionary<string, object>(values);
                }
            }
        }

        public bool Contains(string key) => All.ContainsKey(key);

        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);

        public int GetInt(string key, int defValue) => Get(key, defValue);

        public long GetLong(string key, long defValue) => Get(key, defValue);

        public float GetFloat(string key, float defValue) => Get(key, defValue);

        public string GetString(string key, string defValue) => Get(key, defValue);

        public ISharedPreferencesEditor Edit() => new Editor(this);

        private T Get<T>(string key, T defValue)
        {
            var all = All;
            if (!all.TryGetValue(key, out var value))
            {
                return defValue;
            }

            if (value is T typed)
            {
                return typed;
            }

            // This stub throws InvalidCastException for a stored value of another type, where
            // Android throws ClassCastException.
            throw new InvalidCastException($"preference {key} is a {value.GetType().Name}");
        }

        private void Save(Dictionary<string, object> changes, bool clear)
        {
            lock (values)
            {
                if (clear)
                {
                    values.Clear();
                }

                foreach (var change in changes)
                {
                    if (change.Value == null)
                    {
                        values.Remove(change.Key);
                    }
                    else
                    {
                        values[change.Key] = change.Value;
                    }
                }

                var map = new XElement("map", values.OrderBy(v => v.Key, StringComparer.Ordinal).Select(v => v.Value switch
                {
                    bool b => new XElement("boolean", new XAttribute("name", v.Key), new XAttribute("value", b ? "true" : "false")),
                    int i => new XElement("int", new XAttribute("name", v.Key), new XAttribute("value", i)),
                    long l => new XElement("long", new XAttribute("name", v.Key), new XAttribute("value", l)),
                    float f => new XElement("float", new XAttribute("name", v.Key), new XAttribute("value", f.ToString(CultureInfo.InvariantCulture))),
                    _ => new XElement("string", new XAttribute("name", v.Key), v.Value.ToString()),
                }));
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                new XDocument(new XDeclaration("1.0", "utf-8", "yes"), map).Save(path);
            }
        }

        private sealed class Editor : ISharedPreferencesEditor
        {
            private readonly SharedPreferencesFile file;
            private readonly Dictionary<string, object> changes = new Dictionary<string, object>();
            private bool clear;

            public Editor(SharedPreferencesFile file)
            {
                this.file = file;
            }

            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);

            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);

            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);

            public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);

            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);

            public ISharedPreferencesEditor Remove(string key) => Put(key, null);

            public ISharedPreferencesEditor Clear()
            {
                clear = true;
                return this;
            }

            public bool Commit()
            {
                file.Save(changes, clear);
                // Always true in this stub, because a write failure throws out of Save instead.
                // Android's Commit returns false when the write fails.
                return true;
            }

            /// <summary>
            /// Synchronous in this stub: the file is written before Apply returns. Android updates
            /// memory at once and writes the file in the background.
            /// </summary>
            public void Apply() => Commit();

            private ISharedPreferencesEditor Put(string key, object value)
            {
                changes[key] = value;
                return this;
            }
        }
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        public static Android.Content.ISharedPreferences GetDefaultSharedPreferences(Android.Content.Context context) =>
            context.GetSharedPreferences(context.PackageName + "_preferences", Android.Content.FileCreationMode.Private);
    }
}

namespace Android.Content.Res
{
    public class Configuration : Java.Lang.Object
    {
        public Java.Util.Locale Locale => Java.Util.Locale.Default;
    }

    /// <summary>The app's resources: ids from its generated Resource class, values and files from its Resources folder.</summary>
    public class Resources : Java.Lang.Object
    {
        private readonly AppResources app;

        internal Resources(AppResources app)
        {
            this.app = app;
        }

        public Configuration Configuration => new Configuration();

        public string GetString(int id) => app.GetString(id);

        /// <summary>
        /// The theme is ignored in this stub, so the colour comes only from the app's values.
        /// Android can resolve theme-dependent colours through it.
        /// </summary>
        public Android.Graphics.Color GetColor(int id, Theme theme) => app.GetColor(id);

        public Android.Graphics.Color GetColor(int id) => app.GetColor(id);

        /// <summary>
        /// The theme is ignored in this stub. The drawable holds only the resource's name.
        /// </summary>
        public Android.Graphics.Drawables.Drawable GetDrawable(int id, Theme theme) => new Android.Graphics.Drawables.Drawable(app.NameOf(id, "drawable"));

        /// <summary>0 when there is no such resource. The package is not checked.</summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            name = name.TrimStart('@', '+');
            var slash = name.IndexOf('/');
            if (slash >= 0)
            {
                defType = name.Substring(name.IndexOf(':') + 1, slash - name.IndexOf(':') - 1);
                name = name.Substring(slash + 1);
            }

            return app.IdOf(defType, name);
        }

        public string GetResourceEntryName(int id) => app.NameOf(id, null);

        public Stream OpenRawResource(int id) => app.OpenRaw(id);

        public sealed class Theme : Java.Lang.Object
        {
        }

        public class NotFoundException : Android.Util.AndroidRuntimeException
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }

    /// <summary>The app's Assets folder.</summary>
    public class AssetManager : Java.Lang.Object
    {
        private readonly AppResources app;

        internal AssetManager(AppResources app)
        {
            this.app = app;
        }

        public Stream Open(string fileName) => app.OpenAsset(fileName);

        public string[] List(string path) => app.ListAssets(path);
    }
}
