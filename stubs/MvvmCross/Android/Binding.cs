// Replacement of MvvmCross (Android part) written for this project: the bindings that local:MvxBind declares in the layouts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Base;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Droid.Support.V7.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Views;

namespace MvvmCross.Platforms.Android.Views
{
    /// <summary>The phone's main looper as the UI thread of the core (navigation, property changes).</summary>
    public class MvxAndroidMainThreadDispatcher : IMvxMainThreadDispatcher
    {
        public void ExecuteOnMainThread(Action action)
        {
            if (Looper.MainLooper == null || Looper.MyLooper() == Looper.MainLooper)
            {
                action();
            }
            else
            {
                new Handler(Looper.MainLooper).Post(action);
            }
        }
    }
}

namespace MvvmCross.Binding
{
    /// <summary>One "Target Path" of local:MvxBind; several are separated by ';'. The path "." is the data context itself.</summary>
    public sealed class MvxBindingDescription
    {
        private MvxBindingDescription(string target, string path)
        {
            Target = target;
            Path = path;
        }

        public string Target { get; }

        public string Path { get; }

        public static IEnumerable<MvxBindingDescription> Parse(string text) =>
            text.Split(';').Select(part => part.Trim()).Where(part => part.Length > 0).Select(part =>
            {
                var space = part.IndexOfAny(new[] { ' ', '\t' });
                return space < 0 ? new MvxBindingDescription(part, ".") : new MvxBindingDescription(part.Substring(0, space), part.Substring(space + 1).Trim());
            });
    }

    /// <summary>
    /// Follows a dotted path of public properties from a source object and listens to the change notices of every
    /// object along it: a notice for the path's property, or for all properties (empty name), re-reads the path. The
    /// notices are handed on on the main thread, wherever they were raised.
    /// </summary>
    public sealed class MvxSourcePath : IDisposable
    {
        private readonly string[] names;
        private readonly List<INotifyPropertyChanged> observed = new List<INotifyPropertyChanged>();
        private object source;

        public MvxSourcePath(string path)
        {
            names = path == "." ? new string[0] : path.Split('.');
        }

        public event Action Changed;

        public object Source
        {
            get => source;
            set
            {
                source = value;
                Observe();
            }
        }

        public object Value => Walk(names.Length);

        /// <summary>Writes the path's last property; nothing when the value is already there.</summary>
        public void SetValue(object value)
        {
            var owner = names.Length == 0 ? null : Walk(names.Length - 1);
            var property = owner == null ? null : Property(owner.GetType(), names[names.Length - 1]);
            if (property != null && property.CanWrite && !Equals(property.GetValue(owner), value))
            {
                property.SetValue(owner, value);
            }
        }

        public void Dispose()
        {
            source = null;
            Observe();
        }

        private static PropertyInfo Property(Type type, string name) =>
            type.GetProperties(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0);

        private static object Read(object owner, string name) => Property(owner.GetType(), name)?.GetValue(owner);

        private object Walk(int count) => names.Take(count).Aggregate(source, (owner, name) => owner == null ? null : Read(owner, name));

        private void Observe()
        {
            observed.ForEach(o => o.PropertyChanged -= OnPropertyChanged);
            observed.Clear();
            var value = source;
            foreach (var name in names)
            {
                if (value is INotifyPropertyChanged notifier)
                {
                    notifier.PropertyChanged += OnPropertyChanged;
                    observed.Add(notifier);
                }

                value = value == null ? null : Read(value, name);
            }
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e) => MvxAndroidTargetBinding.OnMainThread(() =>
        {
            var level = observed.IndexOf(sender as INotifyPropertyChanged);
            if (level >= 0 && (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == names[level]))
            {
                Observe();
                Changed?.Invoke();
            }
        });
    }
}

namespace MvvmCross.Binding.Bindings.Target.Construction
{
    /// <summary>
    /// Binds a view's target to a source path. Targets: Text (two-way on an EditText), Hint, Click (runs the command),
    /// Checked (two-way), Enabled, Visible and Hidden (a boolean; gone when not shown), Progress, ItemsSource,
    /// ItemClick, SelectedItem (two-way, spinners). Every change notice writes the view again (a text also when it is
    /// equal, so the view's text watchers hear it), except the notice that the view's own change to the source raises.
    /// A spinner's report of the position that the binding showed (the source's item, or the first item when the
    /// source's item is not in the list) is not written back: only a selection the user makes reaches the source.
    /// </summary>
    public sealed class MvxAndroidTargetBinding : IDisposable
    {
        private readonly View view;
        private readonly string target;
        private readonly MvxSourcePath path;
        private readonly Action unsubscribe = () => { };
        private bool applying;
        private bool updatingSource;
        private int shownPosition = -1;

        public MvxAndroidTargetBinding(View view, MvxBindingDescription description)
        {
            this.view = view;
            target = description.Target;
            path = new MvxSourcePath(description.Path);
            path.Changed += Apply;
            switch (target)
            {
                case "Text" when view is EditText edit:
                    EventHandler<AfterTextChangedEventArgs> typed = (s, e) => FromView(edit.Text);
                    edit.AfterTextChanged += typed;
                    unsubscribe = () => edit.AfterTextChanged -= typed;
                    break;
                case "Checked":
                    var button = (CompoundButton)view;
                    EventHandler<CompoundButton.CheckedChangeEventArgs> toggled = (s, e) => FromView(e.IsChecked);
                    button.CheckedChange += toggled;
                    unsubscribe = () => button.CheckedChange -= toggled;
                    break;
                case "SelectedItem":
                    var spinner = (MvxSpinner)view;
                    EventHandler<AdapterView.ItemSelectedEventArgs> selected = (s, e) =>
                    {
                        if (e.Position != shownPosition)
                        {
                            shownPosition = e.Position;
                            FromView(spinner.ItemAt(e.Position));
                        }
                    };
                    spinner.ItemSelected += selected;
                    unsubscribe = () => spinner.ItemSelected -= selected;
                    break;
                case "Click":
                    EventHandler clicked = (s, e) =>
                    {
                        if (path.Value is ICommand command && command.CanExecute(null))
                        {
                            command.Execute(null);
                        }
                    };
                    view.Click += clicked;
                    unsubscribe = () => view.Click -= clicked;
                    break;
                case "Text":
                case "Hint":
                case "Enabled":
                case "Visible":
                case "Hidden":
                case "Progress":
                case "ItemsSource":
                case "ItemClick":
                    break;
                default:
                    throw new InvalidOperationException($"{view.GetType().Name} has no binding target {target}");
            }
        }

        public object Source
        {
            set
            {
                path.Source = value;
                Apply();
            }
        }

        public void Dispose()
        {
            unsubscribe();
            path.Changed -= Apply;
            path.Dispose();
        }

        /// <summary>Runs at once on the main thread, else posts there (views may only be changed on it).</summary>
        public static void OnMainThread(Action action) => new MvxAndroidMainThreadDispatcher().ExecuteOnMainThread(action);

        private void FromView(object value)
        {
            if (!applying && path.Source != null)
            {
                updatingSource = true;
                try
                {
                    path.SetValue(value);
                }
                finally
                {
                    updatingSource = false;
                }
            }
        }

        private void Apply()
        {
            if (path.Source == null || updatingSource)
            {
                return;
            }

            var value = path.Value;
            applying = true;
            try
            {
                switch (target)
                {
                    case "Text":
                        ((TextView)view).Text = Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty;
                        break;
                    case "Hint":
                        ((TextView)view).Hint = Convert.ToString(value, CultureInfo.CurrentCulture);
                        break;
                    case "Enabled":
                        view.Enabled = value is true;
                        break;
                    case "Visible":
                    case "Hidden":
                        view.Visibility = (value is true) == (target == "Visible") ? ViewStates.Visible : ViewStates.Gone;
                        break;
                    case "Checked":
                        ((CompoundButton)view).Checked = value is true;
                        break;
                    case "Progress":
                        ((ProgressBar)view).Progress = Convert.ToInt32(value ?? 0, CultureInfo.InvariantCulture);
                        break;
                    case "ItemsSource" when view is MvxSpinner spinner:
                        spinner.ItemsSource = value as IEnumerable;
                        break;
                    case "ItemsSource":
                        ((MvxRecyclerView)view).ItemsSource = value as IEnumerable;
                        break;
                    case "ItemClick":
                        ((MvxRecyclerView)view).ItemClick = value as ICommand;
                        break;
                    case "SelectedItem":
                        var selector = (MvxSpinner)view;
                        selector.SelectItem(value);
                        shownPosition = selector.SelectedItemPosition;
                        break;
                }
            }
            finally
            {
                applying = false;
            }
        }
    }
}

namespace MvvmCross.Binding.BindingContext
{
    public interface IMvxBindingContextOwner
    {
        MvxAndroidBindingContext BindingContext { get; }
    }
}

namespace MvvmCross.Platforms.Android.Binding.BindingContext
{
    /// <summary>
    /// The bindings of the last layout inflated through it, all on its DataContext: setting another DataContext
    /// rebinds them. Inflating again or clearing drops the earlier view's bindings.
    /// </summary>
    public class MvxAndroidBindingContext
    {
        private readonly List<MvxAndroidTargetBinding> bindings = new List<MvxAndroidTargetBinding>();
        private object dataContext;

        public Context Context { get; set; }

        public object DataContext
        {
            get => dataContext;
            set
            {
                dataContext = value;
                bindings.ForEach(b => b.Source = value);
            }
        }

        /// <summary>Inflates the layout (in Context, else the given one) and binds every view with local:MvxBind as it is created.</summary>
        public View BindingInflate(int resourceId, ViewGroup viewGroup, Context fallback = null)
        {
            ClearBindings();
            var inflater = LayoutInflater.From(Context ?? fallback ?? viewGroup?.Context);
            inflater.ViewCreated += (view, attrs) =>
            {
                var text = attrs.GetAttributeValue(null, "MvxBind");
                foreach (var description in text == null ? Enumerable.Empty<MvxBindingDescription>() : MvxBindingDescription.Parse(text))
                {
                    var binding = new MvxAndroidTargetBinding(view, description);
                    bindings.Add(binding);
                    binding.Source = dataContext;
                }
            };
            return inflater.Inflate(resourceId, viewGroup);
        }

        public void ClearBindings()
        {
            bindings.ForEach(b => b.Dispose());
            bindings.Clear();
        }
    }

    public static class MvxBindingContextOwnerExtensions
    {
        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup) =>
            owner.BindingContext.BindingInflate(resourceId, viewGroup);
    }

    /// <summary>Reads a layout reference attribute such as local:MvxItemTemplate="@layout/item" (0 when absent).</summary>
    internal static class MvxAttributes
    {
        public static int LayoutId(Context context, IAttributeSet attrs, string name)
        {
            var value = attrs?.GetAttributeValue(null, name);
            return value == null ? 0 : context.Resources.GetIdentifier(value, "layout", context.PackageName);
        }
    }
}
