// Stand-in of the Android platform written for this project: what the phone's screen shows, as text.
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Android.Host
{
    /// <summary>
    /// Writes the screen, one line each:
    /// "activity NAME" (with its title when no toolbar shows it); then every shown view, indented two spaces per
    /// level, as "TYPE [ID] ["TEXT"] [details]" (details: checked/unchecked, hint=, error=, color=, disabled,
    /// image=, busy or PROGRESS/MAX, page N, N items, items: 0 "A", 1 "B" for spinners and tabs, home for a
    /// toolbar's home button); layout containers without an id are left out (their children move up a level);
    /// the toolbar of the action bar lists the options menu as "MenuItem ID "TITLE"", a navigation view its items,
    /// a list "item N" and the item's views; then "dialog TYPE "TITLE"" with "message", its views and
    /// "button positive|negative|neutral "TEXT""; then "snackbar "TEXT" [action "TEXT"]"; then, once each, what
    /// happened since the last screen: "toast "TEXT"", "vibration ...", "note "TEXT"". Texts are quoted, with
    /// \" \\ and \n escaped, cut after 100 characters (…).
    /// </summary>
    internal static class Screen
    {
        private const int MaxText = 100;

        public static string Quote(string text)
        {
            text ??= string.Empty;
            if (text.Length > MaxText)
            {
                text = text.Substring(0, MaxText) + "…";
            }

            return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", string.Empty).Replace("\n", "\\n") + "\"";
        }

        public static string Crashed(System.Exception e) => $"The app has stopped: {e.GetType().Name}: {e.Message}\n";

        public static string Render(Phone phone, List<string> notes)
        {
            var lines = new List<string>();
            var activity = phone.Top;
            if (activity == null)
            {
                lines.Add("The app is closed.");
            }
            else
            {
                var toolbar = (activity as AppCompatActivity)?.ActionBarToolbar;
                var toolbarShown = toolbar != null && toolbar.IsShown;
                lines.Add("activity " + activity.GetType().Name + (toolbarShown ? string.Empty : " " + Quote(activity.Title)));
                foreach (var child in activity.ContentWindow.Root.Children.ToList())
                {
                    Write(lines, phone, activity, child, 1);
                }

                if (!toolbarShown && activity.OptionsMenu != null && activity.OptionsMenu.Shown.Any())
                {
                    lines.Add("  menu");
                    WriteMenu(lines, phone, activity.OptionsMenu, 2);
                }

                foreach (var dialog in phone.Dialogs.Where(d => !d.Hidden && (d.Owner == null || d.Owner == activity)).ToList())
                {
                    lines.Add("dialog " + dialog.GetType().Name + (dialog.TitleText != null ? " " + Quote(dialog.TitleText) : string.Empty));
                    if (dialog is AlertDialog alert && alert.MessageText != null)
                    {
                        lines.Add("  message " + Quote(alert.MessageText));
                    }

                    foreach (var child in dialog.Root.Children.ToList())
                    {
                        Write(lines, phone, activity, child, 1);
                    }

                    if (dialog is AlertDialog withButtons)
                    {
                        lines.AddRange(withButtons.Buttons.Reverse().Select(b => $"  button {((Android.Content.DialogButtonType)b.Key).ToString().ToLowerInvariant()} {Quote(b.Value.Text)}"));
                    }
                }

                if (phone.CurrentSnackbar is Snackbar snackbar && snackbar.IsShownOrQueued)
                {
                    lines.Add("snackbar " + Quote(snackbar.Text) + (snackbar.ActionText != null ? " action " + Quote(snackbar.ActionText) : string.Empty));
                }
            }

            lines.AddRange(notes);
            return string.Join("\n", lines) + "\n";
        }

        private static void Write(List<string> lines, Phone phone, Activity activity, View view, int depth)
        {
            if (view.Visibility != ViewStates.Visible)
            {
                return;
            }

            var line = Describe(phone, view);
            if (line != null)
            {
                lines.Add(new string(' ', depth * 2) + line);
                depth++;
            }

            switch (view)
            {
                case RecyclerView list:
                    foreach (var holder in list.Holders.ToList())
                    {
                        lines.Add(new string(' ', depth * 2) + "item " + holder.AdapterPosition);
                        Write(lines, phone, activity, holder.ItemView, depth + 1);
                    }

                    return;
                case AbsSpinner _:
                case TabLayout _:
                    return;
                case ViewGroup group:
                    foreach (var child in group.Children.ToList().Where(group.IsChildShown))
                    {
                        Write(lines, phone, activity, child, depth);
                    }

                    break;
            }

            if (view is Toolbar toolbar && toolbar == (activity as AppCompatActivity)?.ActionBarToolbar && activity.OptionsMenu != null)
            {
                WriteMenu(lines, phone, activity.OptionsMenu, depth);
            }
            else if (view is NavigationView navigation)
            {
                WriteMenu(lines, phone, navigation.Items, depth);
            }
        }

        private static void WriteMenu(List<string> lines, Phone phone, Android.Views.Menu menu, int depth) =>
            lines.AddRange(menu.Shown.Select(item => new string(' ', depth * 2) + "MenuItem " + (phone.IdName(item.ItemId) ?? "-") + " " + Quote(item.Title)
                + (item.IsChecked ? " checked" : string.Empty) + (item.IsEnabled ? string.Empty : " disabled")));

        private static string Describe(Phone phone, View view)
        {
            var name = phone.IdName(view.Id);
            var parts = new List<string> { view.GetType().Name };
            if (name != null)
            {
                parts.Add(name);
            }

            string text = null;
            var details = new List<string>();
            switch (view)
            {
                case AbsSpinner spinner:
                    text = TextOf(spinner.SelectedView);
                    details.Add("items: " + string.Join(", ", Enumerable.Range(0, spinner.Count).Select(i => i + " " + Quote(TextOf(spinner.Adapter.GetDropDownView(i, null, spinner))))));
                    break;
                case TabLayout tabs:
                    text = tabs.GetTabAt(tabs.SelectedTabPosition)?.Text;
                    details.Add("items: " + string.Join(", ", Enumerable.Range(0, tabs.TabCount).Select(i => i + " " + Quote(tabs.GetTabAt(i).Text))));
                    break;
                case RecyclerView list:
                    list.EnsureLayout();
                    details.Add(list.Holders.Count + " items");
                    break;
                case ViewPager pager:
                    details.Add("page " + pager.CurrentItem);
                    break;
                case Toolbar toolbar:
                    text = toolbar.Title;
                    if (toolbar.HomeButton)
                    {
                        details.Add("home");
                    }

                    break;
                case TextInputLayout layout:
                    text = layout.Hint;
                    if (!string.IsNullOrEmpty(layout.Error))
                    {
                        details.Add("error=" + Quote(layout.Error));
                    }

                    break;
                case ViewGroup _ when name == null && !view.HasClickHandler:
                    return null;
                case CompoundButton button:
                    text = button.Text;
                    details.Add(button.Checked ? "checked" : "unchecked");
                    break;
                case EditText edit:
                    text = edit.Text;
                    if (edit.Text.Length == 0 && edit.Hint != null && !(edit.Parent is TextInputLayout))
                    {
                        details.Add("hint=" + Quote(edit.Hint));
                    }

                    break;
                case TextView label:
                    text = label.Text;
                    if (name == null && text.Length == 0 && !view.HasClickHandler)
                    {
                        return null;
                    }

                    break;
                case ImageView image:
                    text = image.ContentDescription;
                    if (image.Drawable != null)
                    {
                        details.Add("image=" + image.Drawable.Name);
                    }

                    if (name == null && !view.HasClickHandler)
                    {
                        return null;
                    }

                    break;
                case ProgressBar progress:
                    details.Add(progress.Indeterminate ? "busy" : $"{progress.Progress}/{progress.Max}");
                    break;
                case WebView web:
                    text = web.PlainText;
                    break;
                case ViewGroup _:
                    break;
                default:
                    if (name == null && !view.HasClickHandler)
                    {
                        return null;
                    }

                    break;
            }

            if (text != null)
            {
                parts.Add(Quote(text));
            }

            parts.AddRange(details);
            if (view is TextView textView)
            {
                if (!string.IsNullOrEmpty(textView.Error))
                {
                    parts.Add("error=" + Quote(textView.Error));
                }

                if (textView.TextColor != null)
                {
                    parts.Add("color=" + textView.TextColor);
                }
            }

            if (!view.Enabled)
            {
                parts.Add("disabled");
            }

            return string.Join(" ", parts);
        }

        private static string TextOf(View view) =>
            view == null ? string.Empty : string.Join(" ", Phone.Descendants(view).OfType<TextView>().Where(t => t.Visibility == ViewStates.Visible && t.Text.Length > 0).Select(t => t.Text));
    }
}
