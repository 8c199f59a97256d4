// Stand-in of the Android platform written for this project: runtime attributes, OS services, URIs, cursors, text, graphics and animation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Host;
using Java.Lang;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
    }

    /// <summary>Gives a class its Java name (used for fragment tags and manifest names).</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public bool Exported { get; set; }
        public Android.Content.PM.LaunchMode LaunchMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
        public bool AllowBackup { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
        public string[] DataSchemes { get; set; }
        public string DataHost { get; set; }
        public string DataMimeType { get; set; }
        public string[] DataMimeTypes { get; set; }
        public string DataPathPattern { get; set; }
        public string[] DataPathPatterns { get; set; }
        public string Label { get; set; }
        public int Priority { get; set; }
    }
}

namespace Android.Util
{
    /// <summary>The XML attributes a view was inflated with.</summary>
    public interface IAttributeSet
    {
        int AttributeCount { get; }

        /// <summary>Local name, e.g. "text" or "MvxBind".</summary>
        string GetAttributeName(int index);

        /// <summary>Namespace URI of the attribute (not in the real interface; added for the binding layer).</summary>
        string GetAttributeNamespace(int index);

        string GetAttributeValue(int index);

        /// <summary>The raw value, or null. A null namespace matches any namespace.</summary>
        string GetAttributeValue(string namespaceUri, string name);
    }

    public class AndroidException : Java.Lang.Exception
    {
        public AndroidException(string message) : base(message)
        {
        }
    }

    public class AndroidRuntimeException : RuntimeException
    {
        public AndroidRuntimeException(string message) : base(message)
        {
        }
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3,
    }

    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 1,
        MetaData = 128,
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; internal set; }
        public int VersionCode { get; internal set; }
        public string VersionName { get; internal set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        internal PackageManager()
        {
        }

        /// <summary>Only this app is known by package name; its version comes from the manifest.</summary>
        public virtual PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            // Only this app's package is known. Any other name throws NameNotFoundException, and
            // the flags are ignored. Android's package manager answers for every installed package
            // and fills in activities or metadata when the flags ask for them.
            var manifest = Phone.Current.Manifest;
            if (packageName != manifest.Package)
            {
                throw new NameNotFoundException(packageName);
            }

            return new PackageInfo { PackageName = manifest.Package, VersionCode = manifest.VersionCode, VersionName = manifest.VersionName };
        }

        public class NameNotFoundException : Android.Util.AndroidException
        {
            public NameNotFoundException(string name) : base(name)
            {
            }
        }
    }
}

namespace Android.OS
{
    public interface IParcelable
    {
    }

    public interface IBinder
    {
    }

    public enum BuildVersionCodes
    {
        JellyBean = 16,
        P = 28,
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// Fixed at API level 28 and release "9" in this stub. On a device these report the
            /// system's own version.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
            public static string Release => "9";
        }
    }

    public class Bundle : Java.Lang.Object, IParcelable
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public Bundle()
        {
        }

        public Bundle(Bundle bundle)
        {
            PutAll(bundle);
        }

        public int Size() => Values.Count;

        public bool ContainsKey(string key) => Values.ContainsKey(key);

        public ICollection<string> KeySet() => Values.Keys.ToList();

        public void Remove(string key) => Values.Remove(key);

        public void PutAll(Bundle bundle)
        {
            foreach (var pair in bundle.Values)
            {
                Values[pair.Key] = pair.Value;
            }
        }

        public void PutString(string key, string value) => Values[key] = value;

        public void PutInt(string key, int value) => Values[key] = value;

        public void PutBoolean(string key, bool value) => Values[key] = value;

        public void PutParcelable(string key, IParcelable value) => Values[key] = value;

        public string GetString(string key) => Values.TryGetValue(key, out var v) ? v as string : null;

        public int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;

        public bool GetBoolean(string key, bool defaultValue = false) => Values.TryGetValue(key, out var v) && v is bool b ? b : defaultValue;

        public IParcelable GetParcelable(string key) => Values.TryGetValue(key, out var v) ? v as IParcelable : null;
    }

    public sealed class Message : Java.Lang.Object
    {
    }

    /// <summary>The message queue of a thread. The phone has one, the main (UI) thread's.</summary>
    public sealed class Looper : Java.Lang.Object
    {
        [ThreadStatic]
        private static Looper current;

        private readonly List<(long Due, long Seq, Action Action)> queue = new List<(long, long, Action)>();
        private long seq;
        private bool quit;

        internal Looper()
        {
            SynchronizationContext = new LooperSynchronizationContext(this);
        }

        public static Looper MainLooper { get; internal set; }

        public static Looper MyLooper() => current;

        internal bool IsCurrentThread => current == this;

        internal SynchronizationContext SynchronizationContext { get; }

        /// <summary>Counts finished messages, so a watcher sees activity.</summary>
        internal long Runs { get; private set; }

        internal bool Busy { get; private set; }

        /// <summary>Set when the app died: messages are dropped from then on.</summary>
        internal bool Dead { get; set; }

        internal Action<System.Exception> Crashed { get; set; }

        internal static long Now => Environment.TickCount64;

        internal void Post(Action action, long delayMillis)
        {
            lock (queue)
            {
                if (Dead)
                {
                    return;
                }

                var entry = (Now + System.Math.Max(0, delayMillis), seq++, action);
                var index = queue.FindIndex(e => e.Due > entry.Item1);
                queue.Insert(index < 0 ? queue.Count : index, entry);
                Monitor.PulseAll(queue);
            }
        }

        internal void Remove(Action action)
        {
            lock (queue)
            {
                queue.RemoveAll(e => e.Action == action);
            }
        }

        internal bool HasMessagesDueBy(long tick)
        {
            lock (queue)
            {
                return queue.Count > 0 && queue[0].Due <= tick;
            }
        }

        internal void Clear()
        {
            lock (queue)
            {
                queue.Clear();
            }
        }

        internal void Quit()
        {
            lock (queue)
            {
                quit = true;
                Monitor.PulseAll(queue);
            }
        }

        /// <summary>Runs on the main thread until Quit; an exception from a message is the app's crash.</summary>
        internal void Loop()
        {
            current = this;
            System.Threading.SynchronizationContext.SetSynchronizationContext(SynchronizationContext);
            while (true)
            {
                Action action;
                lock (queue)
                {
                    while (!quit && (queue.Count == 0 || queue[0].Due > Now))
                    {
                        var wait = queue.Count == 0 ? Timeout.Infinite : (int)System.Math.Max(1, queue[0].Due - Now);
                        Monitor.Wait(queue, wait);
                    }

                    if (quit)
                    {
                        return;
                    }

                    action = queue[0].Action;
                    queue.RemoveAt(0);
                    Busy = true;
                }

                // An exception from a message goes to Crashed, and the loop then keeps taking
                // messages. In Android's Looper.loop the exception propagates out and ends the
                // loop.
                try
                {
                    action();
                }
                catch (System.Exception e)
                {
                    Crashed?.Invoke(e);
                }
                finally
                {
                    Busy = false;
                    Runs++;
                }
            }
        }
    }

    internal sealed class LooperSynchronizationContext : SynchronizationContext
    {
        private readonly Looper looper;

        public LooperSynchronizationContext(Looper looper)
        {
            this.looper = looper;
        }

        public override void Post(SendOrPostCallback d, object state) => looper.Post(() => d(state), 0);

        public override void Send(SendOrPostCallback d, object state)
        {
            if (looper.IsCurrentThread)
            {
                d(state);
                return;
            }

            using (var done = new ManualResetEventSlim())
            {
                looper.Post(() =>
                {
                    try
                    {
                        d(state);
                    }
                    finally
                    {
                        done.Set();
                    }
                }, 0);
                done.Wait();
            }
        }

        public override SynchronizationContext CreateCopy() => this;
    }

    public class Handler : Java.Lang.Object
    {
        public Handler() : this(Looper.MyLooper() ?? throw new RuntimeException("Can't create handler inside thread that has not called Looper.prepare()"))
        {
        }

        public Handler(Looper looper)
        {
            Looper = looper;
        }

        public Looper Looper { get; }

        /// <summary>
        /// Always returns true, even when the looper is Dead and the message is dropped. Android's
        /// Handler.post returns false while the looper is quitting.
        /// </summary>
        public bool Post(Action action)
        {
            Looper.Post(action, 0);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            Looper.Post(action, delayMillis);
            return true;
        }

        public void RemoveCallbacks(Action action) => Looper.Remove(action);
    }

    /// <summary>Records each vibration; the next screen shows it once.</summary>
    public class Vibrator : Java.Lang.Object
    {
        internal Vibrator()
        {
        }

        /// <summary>
        /// Always true in this stub. Vibrate only records a note for the screen and nothing
        /// vibrates; the repeat index of a pattern is ignored, and Cancel does nothing.
        /// </summary>
        public bool HasVibrator => true;

        public void Vibrate(long milliseconds) => Phone.Current.Note($"vibration {milliseconds} ms");

        public void Vibrate(long[] pattern, int repeat) => Phone.Current.Note("vibration pattern " + string.Join(" ", pattern));

        public void Cancel()
        {
        }
    }
}

namespace Android.Net
{
    /// <summary>A URI: scheme, authority, path, query and fragment as written.</summary>
    public class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        private readonly string text;

        private Uri(string text)
        {
            this.text = text;
            var rest = text;
            var colon = rest.IndexOf(':');
            if (colon > 0 && rest.IndexOfAny(new[] { '/', '?', '#' }) is var slash && (slash < 0 || colon < slash))
            {
                Scheme = rest.Substring(0, colon);
                rest = rest.Substring(colon + 1);
            }

            var hash = rest.IndexOf('#');
            if (hash >= 0)
            {
                Fragment = System.Uri.UnescapeDataString(rest.Substring(hash + 1));
                rest = rest.Substring(0, hash);
            }

            var question = rest.IndexOf('?');
            if (question >= 0)
            {
                Query = System.Uri.UnescapeDataString(rest.Substring(question + 1));
                rest = rest.Substring(0, question);
            }

            if (rest.StartsWith("//"))
            {
                var end = rest.IndexOf('/', 2);
                Authority = end < 0 ? rest.Substring(2) : rest.Substring(2, end - 2);
                rest = end < 0 ? string.Empty : rest.Substring(end);
            }

            Path = System.Uri.UnescapeDataString(rest);
        }

        public string Scheme { get; }
        public string Authority { get; }
        /// <summary>
        /// Host is the whole authority here, so "user@host:8080" gives all of that. Android's
        /// getHost strips the user info and port and gives "host".
        /// </summary>
        public string Host => Authority;
        public string Path { get; }
        public string Query { get; }
        public string Fragment { get; }

        public IList<string> PathSegments => Path.Split('/', StringSplitOptions.RemoveEmptyEntries);

        public string LastPathSegment => PathSegments.LastOrDefault();

        public static Uri Parse(string uriString) => new Uri(uriString);

        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + string.Join("/", file.AbsolutePath.Split('/').Select(System.Uri.EscapeDataString)));

        public override bool Equals(object obj) => obj is Uri other && other.text == text;

        public override int GetHashCode() => text.GetHashCode();

        public override string ToString() => text;
    }

    public class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo()
        {
        }

        /// <summary>
        /// Reported as connected whenever an instance exists. Only ActiveNetworkInfo being null
        /// reflects the phone's network setting.
        /// </summary>
        public bool IsConnected => true;

        public bool IsConnectedOrConnecting => true;
    }

    /// <summary>Reports the phone's network setting (command network on|off).</summary>
    public class ConnectivityManager : Java.Lang.Object
    {
        internal ConnectivityManager()
        {
        }

        public NetworkInfo ActiveNetworkInfo => Phone.Current.NetworkConnected ? new NetworkInfo() : null;
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionSettings = "android.settings.SETTINGS";
        public const string ActionNfcSettings = "android.settings.NFC_SETTINGS";
        public const string ActionWirelessSettings = "android.settings.WIRELESS_SETTINGS";
    }

    public interface IOpenableColumns
    {
        public const string DisplayName = "_display_name";
        public const string Size = "_size";
    }
}

namespace Android.Database
{
    public interface ICursor : IDisposable
    {
        int Count { get; }

        bool MoveToFirst();

        bool MoveToNext();

        int GetColumnIndex(string columnName);

        string GetString(int columnIndex);

        long GetLong(int columnIndex);

        void Close();
    }

    /// <summary>A cursor over rows held in memory.</summary>
    public class MatrixCursor : Java.Lang.Object, ICursor
    {
        private readonly string[] columns;
        private readonly List<object[]> rows = new List<object[]>();
        private int position = -1;

        public MatrixCursor(string[] columnNames)
        {
            columns = columnNames;
        }

        public int Count => rows.Count;

        /// <summary>
        /// Rows are stored without checking their length against the columns. Android's
        /// MatrixCursor.addRow throws IllegalArgumentException on a mismatch.
        /// </summary>
        public void AddRow(object[] columnValues) => rows.Add(columnValues);

        public bool MoveToFirst() => (position = 0) < rows.Count;

        public bool MoveToNext() => ++position < rows.Count;

        public int GetColumnIndex(string columnName) => Array.IndexOf(columns, columnName);

        public string GetString(int columnIndex) => rows[position][columnIndex]?.ToString();

        public long GetLong(int columnIndex) => Convert.ToInt64(rows[position][columnIndex]);

        public void Close()
        {
        }
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int argb)
        {
            ToArgb = argb;
        }

        public Color(byte r, byte g, byte b, byte a = 255) : this(a << 24 | r << 16 | g << 8 | b)
        {
        }

        public int ToArgb { get; }

        public byte A => (byte)(ToArgb >> 24);
        public byte R => (byte)(ToArgb >> 16);
        public byte G => (byte)(ToArgb >> 8);
        public byte B => (byte)ToArgb;

        public static Color Transparent => new Color(0);
        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));
        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        public static Color Green => new Color(unchecked((int)0xFF00FF00));
        public static Color Gray => new Color(unchecked((int)0xFF888888));

        /// <summary>Parses #RGB, #RRGGBB or #AARRGGBB.</summary>
        public static Color ParseColor(string colorString)
        {
            // TrimStart makes the '#' optional, and 3- and 4-digit forms are expanded: "#F80"
            // becomes "FF8800", then gains alpha FF to give 0xFFFF8800. A name such as "red"
            // throws FormatException here. Android's parseColor takes only 6 or 8 digits after
            // '#', or a color name, and throws IllegalArgumentException otherwise.
            var hex = colorString.TrimStart('#');
            if (hex.Length == 3 || hex.Length == 4)
            {
                hex = string.Concat(hex.Select(c => new string(c, 2)));
            }

            var value = Convert.ToUInt32(hex, 16);
            return new Color((int)(hex.Length <= 6 ? value | 0xFF000000 : value));
        }

        public override string ToString() => A == 255 ? $"#{R:X2}{G:X2}{B:X2}" : $"#{A:X2}{R:X2}{G:X2}{B:X2}";
    }
}

namespace Android.Graphics.Drawables
{
    /// <summary>An image known by its resource name.</summary>
    public class Drawable : Java.Lang.Object
    {
        public Drawable(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public int Alpha { get; set; } = 255;

        public Drawable Mutate() => this;

        public void SetAlpha(int alpha) => Alpha = alpha;

        public override string ToString() => Name;
    }
}

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
        ClassPhone = 3,
        NumberFlagSigned = 4096,
        NumberFlagDecimal = 8192,
        TextVariationPassword = 128,
    }

    public interface ISpanned : ICharSequence
    {
    }

    public interface IEditable : ISpanned
    {
    }

    public interface IInputFilter
    {
        ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }

    public interface ITextWatcher
    {
    }

    /// <summary>The text of an edit field as handed to text watchers.</summary>
    public class SpannableStringBuilder : Java.Lang.Object, IEditable
    {
        /// <summary>
        /// The text is fixed at construction. Unlike Android's editable builder, this stub has no
        /// members that change it.
        /// </summary>
        private readonly string text;

        public SpannableStringBuilder(string text)
        {
            this.text = text ?? string.Empty;
        }

        public char CharAt(int index) => text[index];

        public int Length() => text.Length;

        public override string ToString() => text;

        public IEnumerator<char> GetEnumerator() => text.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => text.GetEnumerator();
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after)
        {
            Text = text;
            Start = start;
            BeforeCount = before;
            AfterCount = after;
        }

        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable)
        {
            Editable = editable;
        }

        public IEditable Editable { get; }
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod
    {
    }

    /// <summary>Makes links in a text view clickable: a tap on a web address in its text opens it in the browser.</summary>
    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
    }
}

namespace Android.Animation
{
    public interface ITimeInterpolator
    {
        float GetInterpolation(float input);
    }

    public abstract class Animator : Java.Lang.Object
    {
        public event EventHandler AnimationStart;
        public event EventHandler AnimationEnd;

        public abstract void Start();

        protected void OnStart() => AnimationStart?.Invoke(this, EventArgs.Empty);

        protected void OnEnd() => AnimationEnd?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>Runs through the main looper to its end at once: one Update with the end value, then AnimationEnd.</summary>
    public class ValueAnimator : Animator
    {
        private readonly Func<Java.Lang.Object> end;

        private ValueAnimator(Func<Java.Lang.Object> end)
        {
            this.end = end;
        }

        public event EventHandler<AnimatorUpdateEventArgs> Update;

        public Java.Lang.Object AnimatedValue { get; private set; }

        public long Duration { get; private set; } = 300;

        public static ValueAnimator OfInt(params int[] values) => new ValueAnimator(() => new Integer(values[values.Length - 1]));

        public static ValueAnimator OfFloat(params float[] values) => new ValueAnimator(() => new Float(values[values.Length - 1]));

        public ValueAnimator SetDuration(long duration)
        {
            Duration = duration;
            return this;
        }

        /// <summary>
        /// The interpolator is dropped, and Duration is stored but never waited for. Start posts
        /// one message that jumps straight to the last value, while Android steps through the
        /// values over the duration.
        /// </summary>
        public void SetInterpolator(ITimeInterpolator value)
        {
        }

        public override void Start()
        {
            var looper = Android.OS.Looper.MyLooper() ?? throw new Android.Util.AndroidRuntimeException("Animators may only be run on Looper threads");
            looper.Post(() =>
            {
                OnStart();
                AnimatedValue = end();
                Update?.Invoke(this, new AnimatorUpdateEventArgs(this));
                OnEnd();
            }, 0);
        }

        public class AnimatorUpdateEventArgs : EventArgs
        {
            public AnimatorUpdateEventArgs(ValueAnimator animation)
            {
                Animation = animation;
            }

            public ValueAnimator Animation { get; }
        }
    }
}

namespace Android.Views.Animations
{
    public interface IInterpolator : Android.Animation.ITimeInterpolator
    {
    }

    public class LinearInterpolator : Java.Lang.Object, IInterpolator
    {
        public float GetInterpolation(float input) => input;
    }

    public class AccelerateDecelerateInterpolator : Java.Lang.Object, IInterpolator
    {
        public float GetInterpolation(float input) => (float)(System.Math.Cos((input + 1) * System.Math.PI) / 2 + 0.5);
    }

    public static class AnimationUtils
    {
        /// <summary>
        /// Any id other than AccelerateDecelerate gives a linear interpolator, including an id that
        /// names no interpolator. Android loads the resource and throws for an unknown id.
        /// </summary>
        public static IInterpolator LoadInterpolator(Android.Content.Context context, int id) =>
            id == Android.Resource.Interpolator.AccelerateDecelerate ? new AccelerateDecelerateInterpolator() : (IInterpolator)new LinearInterpolator();
    }
}

namespace Android
{
    /// <summary>The framework's own resource ids (values of the platform's public resources).</summary>
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int Content = 16908290;
            public const int Empty = 16908292;
            public const int List = 16908298;
            public const int Message = 16908299;
            public const int Text1 = 16908308;
            public const int Title = 16908310;
            public const int Button1 = 16908313;
            public const int Button2 = 16908314;
            public const int Button3 = 16908315;
            public const int Home = 16908332;
        }

        public sealed class Interpolator
        {
            public const int AccelerateDecelerate = 17563654;
            public const int Linear = 17563659;
        }
    }
}
