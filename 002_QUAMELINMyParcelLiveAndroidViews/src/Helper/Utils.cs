using Android.App;
using Android.Content;
using Android.Views.InputMethods;
using Android.Widget;

namespace QUAMELIN.MyParcelLive.Android.Helper
{
    /// <summary>
    /// Soft keyboard helpers for the tab screen.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Hides the keyboard of the focused view; with no focused view there is nothing to hide.
        /// </summary>
        public static void HideKeyboard(Activity activity)
        {
            var view = activity?.CurrentFocus;
            if (view == null)
                return;

            var inputMethodManager = (InputMethodManager)activity.GetSystemService(Context.InputMethodService);
            inputMethodManager.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
        }

        public static void ShowKeyboard(Activity activity, EditText control)
        {
            control.RequestFocus();
            var inputMethodManager = (InputMethodManager)activity.GetSystemService(Context.InputMethodService);
            inputMethodManager.ShowSoftInput(control, ShowFlags.Implicit);
        }
    }
}
