// Stand-in of the Android platform written for this project: text fields, buttons, images, progress, spinners, containers, web view and toasts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Host;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace Android.Widget
{
    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    public class TextView : View
    {
        private string text = string.Empty;

        public TextView(Context context) : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            text = Inflation.Text(context, attrs, "text") ?? string.Empty;
            Hint = Inflation.Text(context, attrs, "hint");
        }

        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        /// <summary>Setting the text notifies the watchers (also with an equal text) and puts the cursor at the start.</summary>
        public string Text
        {
            get => text;
            set => ReplaceText(value ?? string.Empty, 0);
        }

        public ICharSequence TextFormatted
        {
            get => new Java.Lang.String(text);
            set => Text = value?.ToString();
        }

        public string Hint { get; set; }

        public string Error { get; set; }

        public IMovementMethod MovementMethod { get; set; }

        /// <summary>
        /// Only stored here: unlike Android, the input type never filters or changes what Type puts
        /// into the text.
        /// </summary>
        public InputTypes InputType { get; set; }

        public ActionMode.ICallback CustomSelectionActionModeCallback { get; set; }

        public int SelectionStart { get; private set; }

        public int SelectionEnd { get; private set; }

        public Color? TextColor { get; private set; }

        /// <summary>
        /// With no color set this gives opaque black, a fixed value, while Android takes the
        /// default text color from the theme.
        /// </summary>
        public int CurrentTextColor => (TextColor ?? Color.Black).ToArgb;

        public void SetText(int resid) => Text = Context.Resources.GetString(resid);

        public void SetTextColor(Color color) => TextColor = color;

        public void SetSelection(int index) => SetSelection(index, index);

        public void SetSelection(int start, int stop)
        {
            if (start < 0 || stop > text.Length || start > stop)
            {
                throw new IndexOutOfBoundsException($"setSpan ({start} ... {stop}) ends beyond length {text.Length}");
            }

            SelectionStart = start;
            SelectionEnd = stop;
        }

        /// <summary>What typing does: the whole text is replaced and the cursor stands at its end.</summary>
        internal void Type(string newText) => ReplaceText(newText, newText.Length);

        private void ReplaceText(string newText, int cursor)
        {
            CheckThread();
            var old = text;
            BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(old, 0, old.Length, newText.Length));
            text = newText;
            SelectionStart = SelectionEnd = cursor;
            TextChanged?.Invoke(this, new TextChangedEventArgs(newText, 0, old.Length, newText.Length));
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(new SpannableStringBuilder(newText)));
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }

        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void SelectAll() => SetSelection(0, Text.Length);
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }

        public Button(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class CompoundButton : Button
    {
        private bool isChecked;

        public CompoundButton(Context context) : base(context)
        {
        }

        public CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            isChecked = Inflation.Value(attrs, "checked") == "true";
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value)
                {
                    return;
                }

                CheckThread();
                isChecked = value;
                OnCheckedChanged();
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(this, value));
            }
        }

        internal override bool HasClickHandler => true;

        public virtual void Toggle() => Checked = !Checked;

        /// <summary>A tap toggles first, then the click listeners run.</summary>
        public override bool PerformClick()
        {
            Toggle();
            base.PerformClick();
            return true;
        }

        internal virtual void OnCheckedChanged()
        {
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(CompoundButton buttonView, bool isChecked)
            {
                ButtonView = buttonView;
                IsChecked = isChecked;
            }

            public CompoundButton ButtonView { get; }

            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context)
        {
        }

        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context)
        {
        }

        public Switch(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    /// <summary>A tap only checks it; checking one unchecks the others of its RadioGroup.</summary>
    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context)
        {
        }

        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public override void Toggle()
        {
            if (!Checked)
            {
                Checked = true;
            }
        }

        internal override void OnCheckedChanged()
        {
            if (Checked && Parent is RadioGroup group)
            {
                foreach (var other in group.Children.OfType<RadioButton>().Where(b => b != this))
                {
                    other.Checked = false;
                }
            }
        }
    }

    public class CheckedTextView : TextView
    {
        public CheckedTextView(Context context) : base(context)
        {
        }

        public CheckedTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Checked = Inflation.Value(attrs, "checked") == "true";
        }

        public bool Checked { get; set; }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var src = Inflation.Value(attrs, "src");
            Drawable = src == null ? null : new Drawable(src.Substring(src.IndexOf('/') + 1));
        }

        public Drawable Drawable { get; private set; }

        public void SetImageDrawable(Drawable drawable) => Drawable = drawable;

        public void SetImageResource(int resId) => Drawable = new Drawable(Phone.Current.ResourceName(resId));
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context)
        {
        }

        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class ProgressBar : View
    {
        private int progress;

        public ProgressBar(Context context) : base(context)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Max = int.TryParse(Inflation.Value(attrs, "max"), out var max) ? max : 100;
            progress = int.TryParse(Inflation.Value(attrs, "progress"), out var p) ? p : 0;
            Indeterminate = Inflation.Value(attrs, "indeterminate") == "true" || (Inflation.Value(attrs, "style") ?? string.Empty).IndexOf("Horizontal", StringComparison.OrdinalIgnoreCase) < 0;
        }

        public int Max { get; set; } = 100;

        public bool Indeterminate { get; set; } = true;

        public int Progress
        {
            get => progress;
            // The clamped value is stored and reported even while the bar is indeterminate or the
            // value is unchanged, whereas Android ignores a progress change on an indeterminate
            // bar and calls no listener when the value stays the same.
            set
            {
                progress = System.Math.Max(0, System.Math.Min(Max, value));
                OnProgressChanged();
            }
        }

        internal virtual void OnProgressChanged()
        {
        }
    }

    public class SeekBar : ProgressBar
    {
        public SeekBar(Context context) : base(context)
        {
            Indeterminate = false;
        }

        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Indeterminate = false;
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// The event arguments carry only the progress, while Android's listener also gets the seek
        /// bar and whether the user made the change.
        /// </summary>
        internal override void OnProgressChanged() => ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(Progress));

        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(int progress)
            {
                Progress = progress;
            }

            public int Progress { get; }
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        internal override bool Stacks => true;
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context)
        {
        }

        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        internal override bool Stacks => true;
    }

    /// <summary>
    /// Unlike Android's RadioGroup, this one has no checked-change event and no Check method, and
    /// RadioButton keeps its children exclusive.
    /// </summary>
    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context)
        {
        }

        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context)
        {
        }

        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context) : base(context)
        {
        }

        public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    /// <summary>Shows a toast: the next screen lists it once.</summary>
    public class Toast : Java.Lang.Object
    {
        private readonly string text;

        private Toast(string text, ToastLength duration)
        {
            this.text = text;
            Duration = duration;
        }

        public ToastLength Duration { get; set; }

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            if (Looper.MyLooper() == null)
            {
                throw new RuntimeException("Can't toast on a thread that has not called Looper.prepare()");
            }

            return new Toast(text, duration);
        }

        public static Toast MakeText(Context context, int resId, ToastLength duration) => MakeText(context, context.Resources.GetString(resId), duration);

        /// <summary>
        /// Duration is ignored and nothing is displayed: the toast is only recorded for the next
        /// screen, whereas Android shows it for a short or long time.
        /// </summary>
        public void Show() => Phone.Current.Note(this, "toast " + Screen.Quote(text));

        public void Cancel() => Phone.Current.Unnote(this);
    }

    public interface IAdapter
    {
        int Count { get; }

        Java.Lang.Object GetItem(int position);

        long GetItemId(int position);

        View GetView(int position, View convertView, ViewGroup parent);

        void RegisterDataSetObserver(DataSetObserver observer);

        void UnregisterDataSetObserver(DataSetObserver observer);
    }

    public interface IListAdapter : IAdapter
    {
    }

    public interface ISpinnerAdapter : IAdapter
    {
        View GetDropDownView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        private readonly List<DataSetObserver> observers = new List<DataSetObserver>();

        public abstract int Count { get; }

        public virtual bool HasStableIds => false;

        public virtual bool IsEmpty => Count == 0;

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);

        /// <summary>
        /// A null or already registered observer is accepted here, while Android's observable
        /// throws for both.
        /// </summary>
        public virtual void RegisterDataSetObserver(DataSetObserver observer) => observers.Add(observer);

        /// <summary>
        /// Removing an observer that is not registered does nothing here, while Android throws
        /// IllegalStateException.
        /// </summary>
        public virtual void UnregisterDataSetObserver(DataSetObserver observer) => observers.Remove(observer);

        public virtual void NotifyDataSetChanged()
        {
            // Observers run in registration order over a copy of the list, whereas Android calls
            // them from the most recently registered back to the first.
            foreach (var observer in observers.ToList())
            {
                observer.OnChanged();
            }
        }
    }

    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public event EventHandler<NothingSelectedEventArgs> NothingSelected;

        public event EventHandler<ItemClickEventArgs> ItemClick;

        protected void OnItemSelected(View view, int position, long id)
        {
            if (position < 0)
            {
                NothingSelected?.Invoke(this, new NothingSelectedEventArgs(this));
            }
            else
            {
                ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, view, position, id));
            }
        }

        public bool PerformItemClick(View view, int position, long id)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, view, position, id));
            return ItemClick != null;
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class NothingSelectedEventArgs : EventArgs
        {
            public NothingSelectedEventArgs(AdapterView parent)
            {
                Parent = parent;
            }

            public AdapterView Parent { get; }
        }

        public class ItemClickEventArgs : ItemSelectedEventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) : base(parent, view, position, id)
            {
            }
        }
    }

    public abstract class AdapterView<T> : AdapterView where T : IAdapter
    {
        protected AdapterView(Context context) : base(context)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public abstract T Adapter { get; set; }
    }

    /// <summary>
    /// Shows the selected item's view as its only child. Selection changes (by code, a new adapter or data) are
    /// reported through ItemSelected on the next layout pass, posted to the main looper, as the platform does.
    /// </summary>
    public class AbsSpinner : AdapterView<ISpinnerAdapter>
    {
        private readonly SelectionObserver observer;
        private ISpinnerAdapter adapter;
        private int selected = -1;
        private int reported = -1;
        private bool layoutPosted;

        public AbsSpinner(Context context) : base(context)
        {
            observer = new SelectionObserver(this);
        }

        public AbsSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            observer = new SelectionObserver(this);
        }

        public override ISpinnerAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter?.UnregisterDataSetObserver(observer);
                adapter = value;
                adapter?.RegisterDataSetObserver(observer);
                selected = Count > 0 ? 0 : -1;
                reported = -1;
                RemoveAllViews();
                RequestLayout();
            }
        }

        public int Count => adapter?.Count ?? 0;

        public int SelectedItemPosition => selected;

        public Java.Lang.Object SelectedItem => selected >= 0 && selected < Count ? adapter.GetItem(selected) : null;

        public View SelectedView => GetChildAt(0);

        public void SetSelection(int position)
        {
            if (position >= 0 && position < Count && position != selected)
            {
                selected = position;
                RequestLayout();
            }
        }

        public override void RequestLayout()
        {
            if (IsAttachedToWindow && !layoutPosted)
            {
                layoutPosted = true;
                Post(Layout);
            }
        }

        protected override void OnAttachedToWindow() => RequestLayout();

        internal void Layout()
        {
            if (!IsAttachedToWindow)
            {
                layoutPosted = false;
                return;
            }

            if (selected >= Count)
            {
                selected = Count > 0 ? 0 : -1;
            }

            var current = GetChildAt(0);
            var view = selected >= 0 ? adapter.GetView(selected, current, this) : null;
            if (view != current)
            {
                if (current != null)
                {
                    RemoveView(current);
                }

                if (view != null)
                {
                    AddView(view);
                }
            }

            layoutPosted = false;
            if (selected != reported)
            {
                reported = selected;
                OnItemSelected(view, selected, selected >= 0 ? adapter.GetItemId(selected) : -1);
            }
        }

        private sealed class SelectionObserver : DataSetObserver
        {
            private readonly AbsSpinner spinner;

            public SelectionObserver(AbsSpinner spinner)
            {
                this.spinner = spinner;
            }

            public override void OnChanged()
            {
                if (spinner.selected < 0 && spinner.Count > 0)
                {
                    spinner.selected = 0;
                }

                spinner.RequestLayout();
            }
        }
    }

    public class Spinner : AbsSpinner
    {
        public Spinner(Context context) : base(context)
        {
        }

        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}

namespace Android.Database
{
    public abstract class DataSetObserver : Java.Lang.Object
    {
        public virtual void OnChanged()
        {
        }

        public virtual void OnInvalidated()
        {
        }
    }
}

namespace Android.Webkit
{
    /// <summary>Keeps what it was given; the screen shows its text without markup.</summary>
    public class WebView : View
    {
        public WebView(Context context) : base(context)
        {
        }

        public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string Data { get; private set; }

        public string Url { get; private set; }

        /// <summary>
        /// The MIME type and encoding are ignored and nothing is rendered, while Android uses them
        /// to read the data and displays the result.
        /// </summary>
        public void LoadData(string data, string mimeType, string encoding) => Data = data;

        /// <summary>
        /// Only the address is stored, whereas Android starts loading the page.
        /// </summary>
        public void LoadUrl(string url) => Url = url;

        internal string PlainText => Data == null ? Url : System.Net.WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(Data, "<(script|style)[^>]*>.*?</\\1>|<[^>]*>", " ", RegexOptions.Singleline | RegexOptions.IgnoreCase), "\\s+", " ")).Trim();
    }
}
