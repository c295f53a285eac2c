// Stand-in for the phone's display: the screen as text. The top activity and the fragments shown in it,
// then each dialog on top; each visible view with an id (and each label with text) is one line: id,
// kind, text or value, hint, and whether it is disabled, checked or selected. Rows of lists, spinners
// and maps, and links of web pages follow their view. Another app in front is shown by the intent that
// opened it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Android.Host
{
    /// <summary>
    /// Describe returns a single line when the app is closed or another app is in front. Otherwise
    /// it writes a header naming the activity and the non-dialog fragments whose views are visible
    /// in it, then the content view, then each dialog in order. The private Describe writes one
    /// line per view, chosen by the first matching case, so spinners and lists are handled before
    /// edit texts and labels. A text view with no text and no click handler prints nothing unless
    /// it is a button with an id. It descends as Device.Visible does, so only the last visible
    /// child of a plain FrameLayout appears.
    /// </summary>
    public static class Screen
    {
        /// <summary>
        /// The screen.
        /// </summary>
        public static string Describe()
        {
            var text = new StringBuilder();
            var activity = Device.TopActivity;
            if (activity == null)
                return "(the app is closed)\n";
            if (Device.OtherApp != null)
                return $"== another app ==\nopened: {Device.OtherApp}\n";

            var fragments = activity is AndroidX.Fragment.App.FragmentActivity fragmentActivity
                ? fragmentActivity.SupportFragmentManager.Fragments
                    .Where(f => !(f is AndroidX.Fragment.App.DialogFragment) && f.View != null && Device.Visible(activity.ContentView).Contains(f.View))
                    .Select(f => f.GetType().Name)
                : Enumerable.Empty<string>();
            text.AppendLine($"== {string.Join(" > ", new[] { activity.GetType().Name }.Concat(fragments))} ==");
            Describe(activity.ContentView, text);

            foreach (var dialog in activity.Dialogs)
            {
                if (dialog is AlertDialog alert)
                {
                    var title = (alert.CustomTitle as TextView)?.Text;
                    text.AppendLine($"-- alert: {title} --");
                    if (!string.IsNullOrEmpty(alert.Message))
                        text.AppendLine(OneLine(alert.Message, 400));
                    if (alert.Buttons.Count > 0)
                        text.AppendLine(string.Join("  ", alert.Buttons.Select(b => $"[{b.Text}]")));
                }
                else
                {
                    text.AppendLine($"-- dialog {dialog.Name} --");
                    Describe(dialog.ContentView, text);
                }
            }

            if (Device.KeyboardShown)
                text.AppendLine("(keyboard shown)");
            return text.ToString();
        }

        private static void Describe(View view, StringBuilder text)
        {
            if (view == null || view.Visibility != ViewStates.Visible)
                return;
            var id = Device.IdName(view);
            var flags = (view.Enabled ? "" : " [disabled]")
                + (view is CompoundButton compound && compound.Checked ? " [checked]" : "")
                + (view.Selected ? " [selected]" : "");

            switch (view)
            {
                case TabWidget tabs:
                    var titles = tabs.Children.Select(t => (t.Selected ? "*" : "") + string.Join(" ", Device.Visible(t).OfType<TextView>().Select(v => v.Text)));
                    text.AppendLine($"{id} TabWidget: {string.Join(" | ", titles)}{flags}");
                    return;
                case WebView web:
                    text.AppendLine($"{id ?? "-"} {view.GetType().Name} {web.Url}: {OneLine(web.Title, 160)}{flags}");
                    foreach (var link in web.Links)
                        text.AppendLine($"    link \"{link.Text}\" -> {link.Href}");
                    return;
                case Spinner spinner:
                    var choices = Enumerable.Range(0, spinner.ChildCount).Select(i => $"{i} {RowText(spinner.GetChildAt(i))}").ToList();
                    text.AppendLine($"{id ?? "-"} {view.GetType().Name} \"{(spinner.SelectedItemPosition >= 0 && spinner.SelectedItemPosition < choices.Count ? RowText(spinner.GetChildAt(spinner.SelectedItemPosition)) : "")}\"{flags}");
                    text.AppendLine($"    rows: {string.Join(", ", choices)}");
                    return;
                case AdapterView list:
                    text.AppendLine($"{id ?? "-"} {view.GetType().Name} ({list.Count} rows){flags}");
                    for (var i = 0; i < list.ChildCount; i++)
                    {
                        text.AppendLine($"    [{i}] {OneLine(RowText(list.GetChildAt(i)), 160)}");
                    }
                    return;
                case IHasRows rows:
                    text.AppendLine($"{id ?? "-"} {view.GetType().Name} ({rows.Rows.Count} rows)");
                    for (var i = 0; i < rows.Rows.Count; i++)
                        text.AppendLine($"    [{i}] {rows.Rows[i]}");
                    return;
                case EditText edit:
                    text.AppendLine($"{id ?? "-"} EditText \"{OneLine(edit.Text, 120)}\"{(string.IsNullOrEmpty(edit.Hint) ? "" : $" hint \"{edit.Hint}\"")}{flags}");
                    return;
                case TextView label when !string.IsNullOrEmpty(label.Text) || (id != null && label is Button):
                    text.AppendLine($"{id ?? "-"} {view.GetType().Name} \"{OneLine(label.Text, 160)}\"{flags}");
                    return;
                case TextView _ when !view.HasClickHandler:
                    return;
                case ImageView image when image.ImageBitmap != null:
                    text.AppendLine($"{id ?? "-"} ImageView image ({image.ImageBitmap.Data.Length} bytes){flags}");
                    return;
            }

            if (id != null && (view.HasClickHandler || !(view is ViewGroup)))
                text.AppendLine($"{id} {view.GetType().Name}{flags}");
            if (view is ViewGroup group)
            {
                var children = group.Children.ToList();
                if (view.GetType() == typeof(FrameLayout))
                    children = children.Where(c => c.Visibility == ViewStates.Visible).TakeLast(1).ToList();
                foreach (var child in children)
                    Describe(child, text);
            }
        }

        private static string RowText(View row) =>
            string.Join(" | ", Device.Visible(row).OfType<TextView>().Select(v => v.Text).Where(t => !string.IsNullOrEmpty(t)));

        private static string OneLine(string value, int max)
        {
            var line = string.Join(" ", (value ?? string.Empty).Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()));
            return line.Length > max ? line.Substring(0, max) + "…" : line;
        }
    }
}
