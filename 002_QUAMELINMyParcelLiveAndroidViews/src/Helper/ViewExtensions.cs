using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;

namespace QUAMELIN.MyParcelLive.Android.Helper
{
    /// <summary>
    /// Helpers for the FAQ answer screens.
    /// </summary>
    public static class ViewExtensions
    {
        /// <summary>
        /// Shows the HTML text in the text view with its links, which open in the browser when
        /// tapped.
        /// </summary>
        public static void CreateClickableLinks(this View view, int textViewId, string htmlText)
        {
            var textView = view.FindViewById<TextView>(textViewId);
            textView.TextFormatted = Html.FromHtml(htmlText, FromHtmlOptions.ModeLegacy);
            textView.MovementMethod = LinkMovementMethod.Instance;
        }

        /// <summary>
        /// Sets the title of the FAQ screens' action bar.
        /// </summary>
        public static void SetFAQActionBarText(this View view, string text)
        {
            var actionBar = view.FindViewById<LinearLayout>(Resource.Id.fr_custom_action_bar_layout);
            actionBar.FindViewById<TextView>(Resource.Id.fr_custom_action_bar_title).Text = text;
        }
    }
}
