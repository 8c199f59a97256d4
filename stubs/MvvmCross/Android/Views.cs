// Replacement of MvvmCross (Android part) written for this project: the spinner and the recycler view that show a bound list through item templates.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace MvvmCross.Platforms.Android.Binding
{
    /// <summary>
    /// The items of a bound list, read from the source whenever they are asked for (a list filled after it was handed
    /// over shows its items at the next layout); setting the source or its collection-changed notice (handed on on
    /// the main thread) tells the adapter. Each item view is inflated from a template with its own binding context
    /// whose DataContext is the item.
    /// </summary>
    public sealed class MvxItemsSource
    {
        private readonly Action changed;
        private IEnumerable source;

        public MvxItemsSource(Action changed)
        {
            this.changed = changed;
        }

        public List<object> Items => source?.Cast<object>().ToList() ?? new List<object>();

        public IEnumerable Source
        {
            get => source;
            set
            {
                if (source is INotifyCollectionChanged oldCollection)
                {
                    oldCollection.CollectionChanged -= OnCollectionChanged;
                }

                source = value;
                if (source is INotifyCollectionChanged collection)
                {
                    collection.CollectionChanged += OnCollectionChanged;
                }

                changed();
            }
        }

        /// <summary>The item view's binding context is kept in the view's tag, so that a reused view is rebound.</summary>
        public static View Bind(Context context, int templateId, View convertView, object item)
        {
            var holder = convertView?.Tag as ContextHolder;
            if (holder == null)
            {
                holder = new ContextHolder();
                convertView = holder.BindingContext.BindingInflate(templateId, null, context);
                convertView.Tag = holder;
            }

            holder.BindingContext.DataContext = item;
            return convertView;
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => MvxAndroidTargetBinding.OnMainThread(changed);

        private sealed class ContextHolder : Java.Lang.Object
        {
            public MvxAndroidBindingContext BindingContext { get; } = new MvxAndroidBindingContext();
        }
    }
}

namespace MvvmCross.Platforms.Android.Binding.Views
{
    /// <summary>A spinner over ItemsSource: the selected item's view from local:MvxItemTemplate, the list's from local:MvxDropDownItemTemplate.</summary>
    public class MvxSpinner : Spinner
    {
        private readonly MvxAdapter adapter;

        public MvxSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            adapter = new MvxAdapter(context, MvxAttributes.LayoutId(context, attrs, "MvxItemTemplate"), MvxAttributes.LayoutId(context, attrs, "MvxDropDownItemTemplate"));
            Adapter = adapter;
        }

        public IEnumerable ItemsSource
        {
            get => adapter.Items.Source;
            set => adapter.Items.Source = value;
        }

        internal object ItemAt(int position) => adapter.Items.Items.ElementAtOrDefault(position);

        internal void SelectItem(object item)
        {
            var position = adapter.Items.Items.IndexOf(item);
            if (position >= 0)
            {
                SetSelection(position);
            }
        }
    }

    public class MvxAdapter : BaseAdapter
    {
        private readonly Context context;
        private readonly int itemTemplateId;
        private readonly int dropDownItemTemplateId;

        public MvxAdapter(Context context, int itemTemplateId, int dropDownItemTemplateId)
        {
            this.context = context;
            this.itemTemplateId = itemTemplateId;
            this.dropDownItemTemplateId = dropDownItemTemplateId != 0 ? dropDownItemTemplateId : itemTemplateId;
            Items = new MvxItemsSource(NotifyDataSetChanged);
        }

        public MvxItemsSource Items { get; }

        public override int Count => Items.Items.Count;

        public override Java.Lang.Object GetItem(int position) => new Java.Lang.String(Convert.ToString(Items.Items[position]));

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent) => MvxItemsSource.Bind(context, itemTemplateId, convertView, Items.Items[position]);

        public override View GetDropDownView(int position, View convertView, ViewGroup parent) => MvxItemsSource.Bind(context, dropDownItemTemplateId, convertView, Items.Items[position]);
    }
}

namespace MvvmCross.Droid.Support.V7.RecyclerView
{
    using MvvmCross.Platforms.Android.Binding;

    /// <summary>A recycler view over ItemsSource with item views from local:MvxItemTemplate; tapping an item runs ItemClick with the item.</summary>
    public class MvxRecyclerView : global::Android.Support.V7.Widget.RecyclerView
    {
        private readonly MvxRecyclerAdapter adapter;

        public MvxRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            adapter = new MvxRecyclerAdapter(this, MvxAttributes.LayoutId(context, attrs, "MvxItemTemplate"));
            SetAdapter(adapter);
        }

        public IEnumerable ItemsSource
        {
            get => adapter.Items.Source;
            set => adapter.Items.Source = value;
        }

        public ICommand ItemClick { get; set; }
    }

    public class MvxRecyclerAdapter : global::Android.Support.V7.Widget.RecyclerView.Adapter
    {
        private readonly MvxRecyclerView list;
        private readonly int itemTemplateId;

        public MvxRecyclerAdapter(MvxRecyclerView list, int itemTemplateId)
        {
            this.list = list;
            this.itemTemplateId = itemTemplateId;
            Items = new MvxItemsSource(NotifyDataSetChanged);
        }

        public MvxItemsSource Items { get; }

        public override int ItemCount => Items.Items.Count;

        public override global::Android.Support.V7.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var holder = new ItemViewHolder(MvxItemsSource.Bind(parent.Context, itemTemplateId, null, null));
            holder.ItemView.Click += (s, e) =>
            {
                var item = Items.Items.ElementAtOrDefault(holder.AdapterPosition);
                if (list.ItemClick?.CanExecute(item) == true)
                {
                    list.ItemClick.Execute(item);
                }
            };
            return holder;
        }

        public override void OnBindViewHolder(global::Android.Support.V7.Widget.RecyclerView.ViewHolder holder, int position) =>
            MvxItemsSource.Bind(list.Context, itemTemplateId, holder.ItemView, Items.Items[position]);

        private sealed class ItemViewHolder : global::Android.Support.V7.Widget.RecyclerView.ViewHolder
        {
            public ItemViewHolder(View itemView) : base(itemView)
            {
            }
        }
    }
}
