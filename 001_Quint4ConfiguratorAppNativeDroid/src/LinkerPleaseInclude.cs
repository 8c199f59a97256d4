/*
 * Each Include method subscribes to an event or reads or writes a property of an Android widget or
 * binding interface. Those statically referenced members then stay in the linked app for MvvmCross
 * bindings that reach them only by reflection. What the handlers do at runtime doesn't matter: a
 * toggle or self-assignment is just the cheapest way to touch both the getter and the setter.
 */
using System;
using MvvmCross.Binding.Bindings.Target.Construction;
using Android.App;
using Android.Support.Design.Widget;
using Android.Views;
using Android.Widget;
using MvvmCross.IoC;
using System.Collections.Specialized;
using MvvmCross.Droid.Support.V7.RecyclerView;
using System.Windows.Input;
using System.ComponentModel;

#pragma warning disable
/// <summary>
/// This class is necessary for the linker (IL code stripper of Xamarin). This prepares binding-related classes and avoids binding work on runtime.
/// </summary>
namespace Quint4ConfiguratorAppNative.Droid
{
    public class LinkerPleaseInclude
    {
        public void Include(Button button)
        {
            // References Button.Click and both accessors of Text, which bindings to button text
            // and click commands use.
            button.Click += (s, e) => {
                button.Text = $"{button.Text}";
            };
        }

        public void Include(CheckBox checkBox)
        {
            // Touches CheckedChange and both accessors of Checked, the members a two-way checked
            // binding hooks.
            checkBox.CheckedChange += (sender, args) => {
                checkBox.Checked = !checkBox.Checked;
            };
        }

        public void Include(Switch @switch)
        {
            @switch.CheckedChange += (sender, args) => {
                @switch.Checked = !@switch.Checked;
            };
        }

        public void Include(View view)
        {
            view.Click += (s, e) => {
                view.ContentDescription = $"{view.ContentDescription}";
            };
        }

        public void Include(TextView text)
        {
            // Covers the TextChanged event and Text accessors for two-way text binding; Hint is
            // touched outside the handler so its accessors are kept too.
            text.TextChanged += (sender, args) => {
                text.Text = $"{text.Text}";
            };
            text.Hint = $"{text.Hint}";
        }

        public void Include(CheckedTextView text)
        {
            text.TextChanged += (sender, args) => {
                text.Text = $"{text.Text}";
            };
            text.Hint = $"{text.Hint}";
        }

        public void Include(CompoundButton cb)
        {
            cb.CheckedChange += (sender, args) => {
                cb.Checked = !cb.Checked;
            };
        }

        public void Include(SeekBar sb)
        {
            // Keeps ProgressChanged and the Progress getter and setter used by a seek bar binding.
            sb.ProgressChanged += (sender, args) => {
                sb.Progress = sb.Progress + 1;
            };
        }

        public void Include(Activity act)
        {
            act.Title = $"{act.Title}";
        }

        public void Include(INotifyCollectionChanged changed)
        {
            changed.CollectionChanged += (s, e) => {
                // Reads every property of the collection change event args so each getter
                // survives, which list adapters inspect on collection updates.
                var test = $"{e.Action}{e.NewItems}{e.NewStartingIndex}{e.OldItems}{e.OldStartingIndex}";
            };
        }

        public void Include(ICommand command)
        {
            command.CanExecuteChanged += (s, e) => {
                // References CanExecuteChanged, CanExecute and Execute, the three ICommand members
                // a command binding calls.
                if (command.CanExecute(null))
                    command.Execute(null);
            };
        }

        public void Include(MvxPropertyInjector injector)
        {
            // Keeps the parameterless constructor of MvxPropertyInjector, which the IoC container
            // invokes by reflection.
            injector = new MvxPropertyInjector();
        }

        public void Include(INotifyPropertyChanged changed)
        {
            changed.PropertyChanged += (sender, e) => {
                var test = e.PropertyName;
            };
        }

        /// <summary>
        /// Keeps the click events of the recycler view holder's item view and of MvxRecyclerView,
        /// plus the ItemsSource setter that a list binding assigns.
        /// </summary>
        public void Include(Android.Support.V7.Widget.RecyclerView.ViewHolder vh, MvxRecyclerView list)
        {
            vh.ItemView.Click += (sender, args) => {
            };
            vh.ItemView.LongClick += (sender, args) => {
            };
            list.ItemsSource = null;
            list.Click += (sender, args) => {
            };
        }
    }
}

#pragma warning restore
