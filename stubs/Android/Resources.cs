// Stand-in of the Android platform written for this project: the app's manifest, resources, layouts, menus and Java names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;

namespace Android.Host
{
    /// <summary>Maps C# types to Java names and back, over the loaded assemblies that build on this platform.</summary>
    internal static class JavaTypes
    {
        private static readonly object Sync = new object();
        private static int assemblyCount;
        private static List<Type> types = new List<Type>();

        /// <summary>[Register], [Activity(Name)], [Application(Name)], else the lowercase namespace and the class name (nested: Outer_Inner).</summary>
        public static string NameOf(Type type)
        {
            var name = type.GetCustomAttribute<RegisterAttribute>(false)?.Name
                ?? type.GetCustomAttribute<ActivityAttribute>(false)?.Name
                ?? type.GetCustomAttribute<ApplicationAttribute>(false)?.Name;
            if (name != null)
            {
                return name.Replace('/', '.');
            }

            var simple = type.Name;
            for (var outer = type.DeclaringType; outer != null; outer = outer.DeclaringType)
            {
                simple = outer.Name + "_" + simple;
            }

            return string.IsNullOrEmpty(type.Namespace) ? simple : type.Namespace.ToLowerInvariant() + "." + simple;
        }

        /// <summary>A type by its Java name or C# full name (case-insensitive).</summary>
        public static Type Find(string name) =>
            Types().FirstOrDefault(t => NameOf(t) == name || t.FullName == name)
            ?? Types().FirstOrDefault(t => string.Equals(NameOf(t), name, StringComparison.OrdinalIgnoreCase) || string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase));

        /// <summary>A view class for a layout tag: platform widgets by simple name, else by full name, else by last name segment.</summary>
        public static Type FindView(string tag)
        {
            var views = Types().Where(t => typeof(View).IsAssignableFrom(t) && !t.IsAbstract).ToList();
            if (!tag.Contains('.'))
            {
                // Tags without a dot are tried here as platform widgets. A dotted tag that matches
                // no class by its full name falls back to any view whose simple class name equals
                // its last segment, ignoring case. Android's LayoutInflater instead loads the
                // exact class name and throws an InflateException when that class is missing.
                var platform = new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." }.Select(ns => views.FirstOrDefault(t => t.FullName == ns + tag)).FirstOrDefault(t => t != null);
                if (platform != null)
                {
                    return platform;
                }
            }

            var simple = tag.Substring(tag.LastIndexOf('.') + 1);
            return views.FirstOrDefault(t => string.Equals(NameOf(t), tag, StringComparison.OrdinalIgnoreCase) || string.Equals(t.FullName, tag, StringComparison.OrdinalIgnoreCase))
                ?? views.FirstOrDefault(t => string.Equals(t.Name, simple, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Creates an instance with the parameterless constructor or the (IntPtr, JniHandleOwnership) one.</summary>
        public static object Create(Type type)
        {
            try
            {
                var plain = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (plain != null)
                {
                    return plain.Invoke(null);
                }

                var jni = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null)
                    ?? throw new MissingMethodException(type.FullName + " has no constructor the platform can call");
                return jni.Invoke(new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private static List<Type> Types()
        {
            lock (Sync)
            {
                var assemblies = AppDomain.CurrentDomain.GetAssemblies();
                if (assemblies.Length != assemblyCount)
                {
                    assemblyCount = assemblies.Length;
                    var platform = typeof(Java.Lang.Object).Assembly;
                    types = assemblies
                        .Where(a => a == platform || a.GetReferencedAssemblies().Any(r => r.Name == platform.GetName().Name))
                        .SelectMany(Load)
                        .Where(t => t != null && t.IsClass && !t.ContainsGenericParameters && typeof(Java.Lang.Object).IsAssignableFrom(t))
                        .ToList();
                }

                return types;
            }
        }

        private static IEnumerable<Type> Load(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types;
            }
        }
    }

    internal static class MimeTypes
    {
        /// <summary>
        /// Unknown extensions give application/octet-stream here from a short fixed table, unlike
        /// Android's MimeTypeMap, which returns null for an extension it does not know.
        /// </summary>
        public static string Of(string path) => Path.GetExtension(path).ToLowerInvariant() switch
        {
            ".pdf" => "application/pdf",
            ".html" or ".htm" => "text/html",
            ".txt" => "text/plain",
            ".xml" => "text/xml",
            ".png" => "image/png",
            ".jpg" or ".jpeg" => "image/jpeg",
            ".json" => "application/json",
            ".zip" => "application/zip",
            _ => "application/octet-stream",
        };
    }

    internal sealed class ActivityInfo
    {
        public string Name { get; set; }
        public Type Type { get; set; }
        public string Label { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public List<IntentFilter> Filters { get; } = new List<IntentFilter>();
        public ComponentName Component => new ComponentName(Phone.Current.Manifest.Package, Name);
    }

    /// <summary>Properties/AndroidManifest.xml, completed from the app's [Activity], [IntentFilter] and [Application] attributes as the build does.</summary>
    internal sealed class Manifest
    {
        private static readonly XNamespace A = "http://schemas.android.com/apk/res/android";

        public Manifest(string file, Assembly app, AppResources resources)
        {
            var root = XDocument.Load(file).Root;
            Package = (string)root.Attribute("package") ?? app.GetName().Name.ToLowerInvariant();
            VersionCode = int.TryParse((string)root.Attribute(A + "versionCode"), out var code) ? code : 1;
            VersionName = (string)root.Attribute(A + "versionName") ?? "1.0";
            var application = root.Element("application");
            Label = resources.Text((string)application?.Attribute(A + "label"));
            var appName = (string)application?.Attribute(A + "name");
            ApplicationType = appName != null ? JavaTypes.Find(FullName(appName)) ?? throw new PhoneException("manifest: no class " + appName)
                : app.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ApplicationAttribute>() != null) ?? typeof(Application);
            foreach (var element in application?.Elements("activity") ?? Enumerable.Empty<XElement>())
            {
                var name = FullName((string)element.Attribute(A + "name"));
                var info = new ActivityInfo
                {
                    Name = name,
                    Type = JavaTypes.Find(name) ?? throw new PhoneException("manifest: no class " + name),
                    Label = resources.Text((string)element.Attribute(A + "label")),
                    LaunchMode = (string)element.Attribute(A + "launchMode") switch
                    {
                        "singleTop" => LaunchMode.SingleTop,
                        "singleTask" => LaunchMode.SingleTask,
                        "singleInstance" => LaunchMode.SingleInstance,
                        _ => LaunchMode.Multiple,
                    },
                };
                foreach (var filterElement in element.Elements("intent-filter"))
                {
                    var filter = new IntentFilter();
                    filterElement.Elements("action").ToList().ForEach(e => filter.ActionList.Add((string)e.Attribute(A + "name")));
                    filterElement.Elements("category").ToList().ForEach(e => filter.CategoryList.Add((string)e.Attribute(A + "name")));
                    foreach (var data in filterElement.Elements("data"))
                    {
                        Add(filter.SchemeList, (string)data.Attribute(A + "scheme"));
                        Add(filter.HostList, (string)data.Attribute(A + "host"));
                        Add(filter.TypeList, (string)data.Attribute(A + "mimeType"));
                        Add(filter.PathPatternList, (string)data.Attribute(A + "pathPattern"));
                    }

                    info.Filters.Add(filter);
                }

                Activities.Add(info);
            }

            AddAttributeActivities(app, resources);
            foreach (var provider in application?.Elements("provider") ?? Enumerable.Empty<XElement>())
            {
                var paths = provider.Elements("meta-data").FirstOrDefault(m => (string)m.Attribute(A + "name") == "android.support.FILE_PROVIDER_PATHS");
                var authorities = ((string)provider.Attribute(A + "authorities") ?? string.Empty).Replace("${applicationId}", Package);
                foreach (var authority in authorities.Split(';'))
                {
                    Providers[authority] = (string)paths?.Attribute(A + "resource");
                }
            }
        }

        public string Package { get; }
        public int VersionCode { get; }
        public string VersionName { get; }
        public string Label { get; }
        public Type ApplicationType { get; }
        public List<ActivityInfo> Activities { get; } = new List<ActivityInfo>();

        /// <summary>Authority to its paths XML reference (e.g. @xml/file_paths).</summary>
        public Dictionary<string, string> Providers { get; } = new Dictionary<string, string>();

        private static void Add(List<string> list, string value)
        {
            if (value != null)
            {
                list.Add(value);
            }
        }

        private string FullName(string name) => name.StartsWith(".") ? Package + name : name;

        private void AddAttributeActivities(Assembly app, AppResources resources)
        {
            foreach (var type in app.GetTypes())
            {
                var attribute = type.GetCustomAttribute<ActivityAttribute>(false);
                if (attribute == null)
                {
                    continue;
                }

                var info = Activities.FirstOrDefault(a => a.Type == type);
                if (info == null)
                {
                    info = new ActivityInfo { Name = JavaTypes.NameOf(type), Type = type, Label = resources.Text(attribute.Label), LaunchMode = attribute.LaunchMode };
                    Activities.Add(info);
                }

                if (info.Filters.Count > 0)
                {
                    continue;
                }

                if (attribute.MainLauncher)
                {
                    var launcher = new IntentFilter(Intent.ActionMain);
                    launcher.AddCategory(Intent.CategoryLauncher);
                    info.Filters.Add(launcher);
                }

                foreach (var filterAttribute in type.GetCustomAttributes<IntentFilterAttribute>(false))
                {
                    var filter = new IntentFilter();
                    filter.ActionList.AddRange(filterAttribute.Actions);
                    filter.CategoryList.AddRange(filterAttribute.Categories ?? Array.Empty<string>());
                    filter.SchemeList.AddRange((filterAttribute.DataSchemes ?? Array.Empty<string>()).Append(filterAttribute.DataScheme).Where(s => s != null));
                    filter.TypeList.AddRange((filterAttribute.DataMimeTypes ?? Array.Empty<string>()).Append(filterAttribute.DataMimeType).Where(s => s != null));
                    filter.PathPatternList.AddRange((filterAttribute.DataPathPatterns ?? Array.Empty<string>()).Append(filterAttribute.DataPathPattern).Where(s => s != null));
                    Add(filter.HostList, filterAttribute.DataHost);
                    info.Filters.Add(filter);
                }
            }
        }
    }

    /// <summary>
    /// The app's resources: name and id from the generated Resource class (nested Id, Layout, String, ...), values
    /// from Resources/values*/ (the folder matching the phone's language first), files from Resources/layout, menu,
    /// raw and xml (names matched case-insensitively, without extension) and Assets/.
    /// </summary>
    internal sealed class AppResources
    {
        private static readonly Dictionary<string, string> TypeNames = new Dictionary<string, string>
        {
            ["Attribute"] = "attr",
            ["Dimension"] = "dimen",
            ["Boolean"] = "bool",
            ["Animation"] = "anim",
        };

        private readonly string folder;
        private readonly CultureInfo culture;
        private readonly Dictionary<int, (string Type, string Name)> byId = new Dictionary<int, (string, string)>();
        private readonly Dictionary<string, int> byName = new Dictionary<string, int>();
        private readonly Dictionary<string, int> byNameIgnoreCase = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, XElement> files = new Dictionary<string, XElement>();
        private List<Dictionary<string, XElement>> values;

        public AppResources(Assembly app, string folder, CultureInfo culture)
        {
            this.folder = folder;
            this.culture = culture;
            var resource = app.GetTypes()
                .Where(t => t.Name == "Resource" && t.GetNestedTypes().Any(n => n.Name == "Id" || n.Name == "Layout"))
                .OrderBy(t => t.Namespace == app.GetName().Name ? 0 : 1)
                .FirstOrDefault() ?? throw new PhoneException("the app has no generated Resource class");
            foreach (var nested in resource.GetNestedTypes())
            {
                var type = TypeNames.TryGetValue(nested.Name, out var t) ? t : nested.Name.ToLowerInvariant();
                foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                {
                    var id = (int)field.GetValue(null);
                    byId[id] = (type, field.Name);
                    byName[type + "/" + field.Name] = id;
                    byNameIgnoreCase.TryAdd(type + "/" + field.Name, id);
                }
            }
        }

        public int IdOf(string type, string name)
        {
            if (type == "id" && name.StartsWith("android:", StringComparison.Ordinal))
            {
                var field = typeof(Android.Resource.Id).GetFields().FirstOrDefault(f => string.Equals(f.Name, name.Substring(8).Replace("_", string.Empty), StringComparison.OrdinalIgnoreCase));
                return field == null ? 0 : (int)field.GetValue(null);
            }

            return byName.TryGetValue(type + "/" + name, out var id) || byNameIgnoreCase.TryGetValue(type + "/" + name, out id) ? id : 0;
        }

        /// <summary>The id of a reference such as @+id/x, @id/x, @android:id/x or @layout/x.</summary>
        public int IdOfReference(string reference)
        {
            if (reference == null || !reference.StartsWith("@", StringComparison.Ordinal) || !reference.Contains('/'))
            {
                return 0;
            }

            var text = reference.TrimStart('@', '+');
            var slash = text.IndexOf('/');
            var type = text.Substring(0, slash);
            var framework = type.StartsWith("android:", StringComparison.Ordinal);
            return IdOf(framework ? type.Substring(8) : type, (framework ? "android:" : string.Empty) + text.Substring(slash + 1));
        }

        public string NameOf(int id, string type)
        {
            if (byId.TryGetValue(id, out var entry) && (type == null || entry.Type == type))
            {
                return entry.Name;
            }

            var framework = typeof(Android.Resource.Id).GetFields().FirstOrDefault(f => (int)f.GetValue(null) == id);
            if (framework != null)
            {
                return "android:" + framework.Name.ToLowerInvariant();
            }

            throw new Android.Content.Res.Resources.NotFoundException($"Resource ID #0x{id:x}");
        }

        public string IdName(int id) => byId.TryGetValue(id, out var entry) ? entry.Name : id == 0 ? null : $"0x{id:x}";

        public string GetString(int id) => ValueText(Value("string", NameOf(id, "string")) ?? throw new Android.Content.Res.Resources.NotFoundException($"String resource ID #0x{id:x}"));

        public Android.Graphics.Color GetColor(int id) => Color(NameOf(id, "color"));

        /// <summary>An attribute's text: @string references resolved, escapes undone.</summary>
        public string Text(string value)
        {
            if (value == null)
            {
                return null;
            }

            if (value.StartsWith("@string/", StringComparison.Ordinal))
            {
                return ValueText(Value("string", value.Substring(8)) ?? throw new Android.Content.Res.Resources.NotFoundException("String resource " + value));
            }

            // A framework string such as @android:string/ok comes back as its bare name ("ok") in
            // this stub, whereas Android resolves it to the platform's translated text.
            return value.StartsWith("@android:string/", StringComparison.Ordinal) ? value.Substring(16) : Unescape(value);
        }

        public XElement Layout(int id) => File("layout", NameOf(id, "layout"));

        public XElement Menu(int id) => File("menu", NameOf(id, "menu"));

        public XElement Xml(string name) => File("xml", name);

        public Stream OpenRaw(int id)
        {
            var name = NameOf(id, "raw");
            var path = FindFile("raw", name) ?? throw new Android.Content.Res.Resources.NotFoundException("raw/" + name);
            return new FileStream(path, FileMode.Open, FileAccess.Read);
        }

        public Stream OpenAsset(string fileName)
        {
            var path = Path.Combine(folder, "Assets", fileName);
            // A missing asset is looked up again by file name ignoring case, in the same folder.
            // Android's AssetManager matches names exactly and throws FileNotFoundException for a
            // wrong case.
            if (!System.IO.File.Exists(path))
            {
                var dir = Path.GetDirectoryName(path);
                path = Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => string.Equals(Path.GetFileName(f), Path.GetFileName(fileName), StringComparison.OrdinalIgnoreCase)) : null;
            }

            return path != null ? new FileStream(path, FileMode.Open, FileAccess.Read) : throw new Java.IO.FileNotFoundException(fileName);
        }

        public string[] ListAssets(string path)
        {
            var dir = Path.Combine(folder, "Assets", path ?? string.Empty);
            return Directory.Exists(dir) ? Directory.GetFileSystemEntries(dir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray() : Array.Empty<string>();
        }

        private Android.Graphics.Color Color(string name) => ColorOf(Value("color", name)?.Value.Trim() ?? throw new Android.Content.Res.Resources.NotFoundException("color/" + name));

        /// <summary>A color value: #RGB, #RRGGBB, #AARRGGBB, @color/x or a platform color.</summary>
        public Android.Graphics.Color ColorOf(string value)
        {
            if (value.StartsWith("#", StringComparison.Ordinal) && !System.Text.RegularExpressions.Regex.IsMatch(value, "^#([0-9a-fA-F]{3,4}|[0-9a-fA-F]{6}|[0-9a-fA-F]{8})$"))
            {
                throw new Android.Content.Res.Resources.NotFoundException("color " + value);
            }

            // Only white, black and transparent are known framework colors here. Any other
            // @android:color reference throws, though Android defines many more.
            return value switch
            {
                "@android:color/white" => Android.Graphics.Color.White,
                "@android:color/black" => Android.Graphics.Color.Black,
                "@android:color/transparent" => Android.Graphics.Color.Transparent,
                _ when value.StartsWith("@color/", StringComparison.Ordinal) => Color(value.Substring(7)),
                _ when value.StartsWith("#", StringComparison.Ordinal) => Android.Graphics.Color.ParseColor(value),
                _ => throw new Android.Content.Res.Resources.NotFoundException("color " + value),
            };
        }

        private XElement File(string type, string name)
        {
            lock (files)
            {
                var key = type + "/" + name;
                if (!files.TryGetValue(key, out var root))
                {
                    var path = FindFile(type, name) ?? throw new Android.Content.Res.Resources.NotFoundException($"{type}/{name} (no file in Resources/{type})");
                    root = XDocument.Load(path, LoadOptions.SetLineInfo).Root;
                    root.AddAnnotation(type + "/" + Path.GetFileName(path));
                    files[key] = root;
                }

                return root;
            }
        }

        private string FindFile(string type, string name)
        {
            var dir = Path.Combine(folder, "Resources", type);
            return Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)) : null;
        }

        private XElement Value(string type, string name)
        {
            lock (files)
            {
                values ??= LoadValues();
            }

            return values.Select(v => v.TryGetValue(type + "/" + name, out var e) ? e : null).FirstOrDefault(e => e != null);
        }

        /// <summary>The values folders that apply to the phone's language, the most specific first.</summary>
        private List<Dictionary<string, XElement>> LoadValues()
        {
            var dir = Path.Combine(folder, "Resources");
            var language = culture.TwoLetterISOLanguageName;
            var region = culture.Name.Contains('-') ? culture.Name.Substring(culture.Name.IndexOf('-') + 1) : null;
            var folders = new List<(int Score, Dictionary<string, XElement> Values)>();
            foreach (var valuesDir in Directory.Exists(dir) ? Directory.GetDirectories(dir, "values*") : Array.Empty<string>())
            {
                var score = 0;
                foreach (var qualifier in Path.GetFileName(valuesDir).Split('-').Skip(1))
                {
                    if (qualifier == language)
                    {
                        score += 200;
                    }
                    else if (qualifier == "r" + region)
                    {
                        score += 100;
                    }
                    else if (qualifier.Length > 1 && qualifier[0] == 'v' && int.TryParse(qualifier.Substring(1), out var api) && api <= (int)Android.OS.Build.VERSION.SdkInt)
                    {
                        score += api;
                    }
                    else
                    {
                        // Any qualifier besides language, region and API level (for example land,
                        // night or sw600dp) drops the whole folder here. Android instead selects
                        // such folders by the device configuration.
                        score = -1;
                        break;
                    }
                }

                if (score >= 0)
                {
                    var map = new Dictionary<string, XElement>();
                    foreach (var file in Directory.GetFiles(valuesDir, "*.xml"))
                    {
                        foreach (var element in XDocument.Load(file).Root.Elements())
                        {
                            var type = element.Name.LocalName switch
                            {
                                "item" => (string)element.Attribute("type"),
                                "string-array" => "array",
                                var other => other,
                            };
                            map[type + "/" + (string)element.Attribute("name")] = element;
                        }
                    }

                    folders.Add((score, map));
                }
            }

            return folders.OrderByDescending(f => f.Score).Select(f => f.Values).ToList();
        }

        /// <summary>A string value as the resource compiler reads it: quoted text kept, other whitespace collapsed, escapes undone.</summary>
        private string ValueText(XElement element)
        {
            var text = element.Value;
            if (text.StartsWith("@string/", StringComparison.Ordinal))
            {
                return Text(text.Trim());
            }

            text = text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"'
                ? text.Substring(1, text.Length - 2)
                : System.Text.RegularExpressions.Regex.Replace(text, "\\s+", " ").Trim();
            return Unescape(text);
        }

        private static string Unescape(string text)
        {
            if (!text.Contains('\\'))
            {
                return text;
            }

            var result = new StringBuilder();
            for (var i = 0; i < text.Length; i++)
            {
                var c = text[i];
                if (c != '\\' || i + 1 == text.Length)
                {
                    result.Append(c);
                    continue;
                }

                c = text[++i];
                if (c == 'u' && i + 4 < text.Length)
                {
                    result.Append((char)Convert.ToInt32(text.Substring(i + 1, 4), 16));
                    i += 4;
                    continue;
                }

                result.Append(c switch { 'n' => '\n', 't' => '\t', _ => c });
            }

            return result.ToString();
        }
    }

    /// <summary>Builds views and menus from the app's XML.</summary>
    internal static class Inflation
    {
        [ThreadStatic]
        private static FragmentManager fragmentManager;

        /// <summary>Runs an inflation whose &lt;fragment&gt; tags go to the given manager (an activity's or a fragment's child manager).</summary>
        public static T WithFragmentManager<T>(FragmentManager manager, Func<T> inflate)
        {
            var old = fragmentManager;
            fragmentManager = manager ?? old;
            try
            {
                return inflate();
            }
            finally
            {
                fragmentManager = old;
            }
        }

        public static void WithFragmentManager(FragmentManager manager, Action inflate) => WithFragmentManager(manager, () =>
        {
            inflate();
            return 0;
        });

        /// <summary>An attribute's raw value in any namespace.</summary>
        public static string Value(IAttributeSet attrs, string name) => attrs?.GetAttributeValue(null, name);

        public static string Text(Context context, IAttributeSet attrs, string name) => Phone.Current.AppResources.Text(Value(attrs, name));

        public static int Id(IAttributeSet attrs, string name) => Phone.Current.AppResources.IdOfReference(Value(attrs, name));

        /// <summary>A background without transparency: a color with full alpha, or a drawable.</summary>
        public static bool IsOpaque(string background)
        {
            try
            {
                return background != null && (background.StartsWith("@drawable/", StringComparison.Ordinal) || Phone.Current.AppResources.ColorOf(background).A == 255);
            }
            catch (Android.Content.Res.Resources.NotFoundException)
            {
                return false;
            }
        }

        public static View Inflate(LayoutInflater inflater, int resource, ViewGroup root, bool attachToRoot)
        {
            var element = Phone.Current.AppResources.Layout(resource);
            if (element.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot)
                {
                    throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                }

                InflateChildren(inflater, element, root);
                return root;
            }

            var view = CreateView(inflater, element);
            InflateChildren(inflater, element, view);
            // When root is given but attachToRoot is false, Android still uses root to build the
            // returned view's layout params. This stub ignores root in that case.
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }

            return view;
        }

        public static void InflateMenu(Context context, int menuRes, Android.Views.Menu menu) => AddItems(context, Phone.Current.AppResources.Menu(menuRes), menu, 0, true, true);

        private static void AddItems(Context context, XElement element, Android.Views.Menu menu, int groupId, bool visible, bool enabled)
        {
            var resources = Phone.Current.AppResources;
            foreach (var child in element.Elements())
            {
                var attrs = new XmlAttributes(child);
                if (child.Name.LocalName == "group")
                {
                    AddItems(context, child, menu, Id(attrs, "id"), Value(attrs, "visible") != "false", Value(attrs, "enabled") != "false");
                }
                else if (child.Name.LocalName == "item")
                {
                    var icon = Value(attrs, "icon");
                    var show = Value(attrs, "showAsAction") ?? "never";
                    menu.Items.Add(new Android.Views.MenuItem
                    {
                        ItemId = Id(attrs, "id"),
                        GroupId = groupId,
                        Order = int.TryParse(Value(attrs, "orderInCategory"), out var order) ? order : 0,
                        Title = resources.Text(Value(attrs, "title")),
                        Icon = icon == null ? null : new Android.Graphics.Drawables.Drawable(icon.Substring(icon.IndexOf('/') + 1)),
                        Overflow = show.Contains("never"),
                        IsVisible = visible && Value(attrs, "visible") != "false",
                        IsEnabled = enabled && Value(attrs, "enabled") != "false",
                        IsCheckable = Value(attrs, "checkable") == "true",
                        IsChecked = Value(attrs, "checked") == "true",
                    });
                    // A nested menu's items are added flat into the same menu with the parent's
                    // group. Android instead builds a SubMenu that belongs to the item.
                    var submenu = child.Element("menu");
                    if (submenu != null)
                    {
                        AddItems(context, submenu, menu, groupId, visible, enabled);
                    }
                }
            }
        }

        private static void InflateChildren(LayoutInflater inflater, XElement element, View parent)
        {
            foreach (var child in element.Elements())
            {
                var group = parent as ViewGroup ?? throw Error(child, parent.GetType().Name + " cannot have child views");
                switch (child.Name.LocalName)
                {
                    // The tag is skipped here. Android uses it to give focus to the enclosing
                    // view.
                    case "requestFocus":
                        break;
                    case "include":
                        Include(inflater, child, group);
                        break;
                    case "fragment":
                        group.AddView(Fragment(inflater, child, group));
                        break;
                    default:
                        var view = CreateView(inflater, child);
                        InflateChildren(inflater, child, view);
                        group.AddView(view);
                        break;
                }
            }
        }

        private static void Include(LayoutInflater inflater, XElement include, ViewGroup parent)
        {
            var attrs = new XmlAttributes(include);
            var layout = Phone.Current.AppResources.IdOfReference((string)include.Attribute("layout"));
            var element = Phone.Current.AppResources.Layout(layout);
            if (element.Name.LocalName == "merge")
            {
                InflateChildren(inflater, element, parent);
                return;
            }

            var view = CreateView(inflater, element);
            InflateChildren(inflater, element, view);
            // Only id and visibility from the include tag override the included root here. Android
            // also applies the tag's layout_* attributes to it.
            var id = Id(attrs, "id");
            if (id != 0)
            {
                view.Id = id;
            }

            if (Value(attrs, "visibility") is string visibility)
            {
                view.Visibility = visibility == "gone" ? ViewStates.Gone : visibility == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            }

            parent.AddView(view);
        }

        /// <summary>A &lt;fragment&gt; tag: the fragment joins the inflating host's manager and its view stands in the layout.</summary>
        private static View Fragment(LayoutInflater inflater, XElement element, ViewGroup parent)
        {
            var attrs = new XmlAttributes(element);
            var manager = fragmentManager ?? throw Error(element, "a <fragment> tag needs an activity or fragment to inflate it");
            var name = Value(attrs, "class") ?? Value(attrs, "name");
            var id = Id(attrs, "id");
            var tag = Value(attrs, "tag");
            // An existing fragment is found here only by id. Android's FragmentManager also tries
            // the tag and then the container id before it creates a new one.
            var fragment = (id != 0 ? manager.FindFragmentById(id) : null) ?? Android.Support.V4.App.Fragment.Instantiate(inflater.Context, name);
            manager.AddFromLayout(fragment, id, tag, parent);
            var view = fragment.View ?? throw Error(element, "Fragment " + name + " did not create a view.");
            if (id != 0)
            {
                view.Id = id;
            }

            return view;
        }

        private static View CreateView(LayoutInflater inflater, XElement element)
        {
            var name = element.Name.LocalName == "view" ? (string)element.Attribute("class") : element.Name.LocalName;
            var type = JavaTypes.FindView(name) ?? throw Error(element, "Error inflating class " + name);
            var attrs = new XmlAttributes(element);
            var constructor = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
            try
            {
                // Views without a (Context, IAttributeSet) constructor are still built here
                // through a (Context) one. Android's LayoutInflater requires the two-argument
                // constructor and fails with an InflateException otherwise.
                var view = (View)(constructor != null
                    ? constructor.Invoke(new object[] { inflater.Context, attrs })
                    : type.GetConstructor(new[] { typeof(Context) })?.Invoke(new object[] { inflater.Context }) ?? throw Error(element, "Error inflating class " + name + ": no (Context, IAttributeSet) constructor"));
                inflater.OnViewCreated(view, attrs);
                return view;
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private static InflateException Error(XElement element, string message) =>
            new InflateException($"{element.Document?.Root.Annotation<string>() ?? "layout"} line #{((IXmlLineInfo)element).LineNumber}: {message}");

        private sealed class XmlAttributes : Java.Lang.Object, IAttributeSet
        {
            private readonly List<XAttribute> attributes;

            public XmlAttributes(XElement element)
            {
                attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToList();
            }

            public int AttributeCount => attributes.Count;

            public string GetAttributeName(int index) => attributes[index].Name.LocalName;

            public string GetAttributeNamespace(int index) => attributes[index].Name.NamespaceName;

            public string GetAttributeValue(int index) => attributes[index].Value;

            public string GetAttributeValue(string namespaceUri, string name) =>
                attributes.FirstOrDefault(a => a.Name.LocalName == name && (namespaceUri == null || a.Name.NamespaceName == namespaceUri))?.Value;
        }
    }
}
