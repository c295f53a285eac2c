/*
 * Shows modal alerts on whichever activity MvvmCross reports as top and turns the button pressed
 * into a Task result. ShowAsync builds the dialog through BuildAlertView and AddButtons, whose
 * click handlers complete the completion source passed to them with true or false. The connection
 * popup has no buttons and closes only through Dismiss. Both kinds are non-cancelable, so back
 * presses and outside taps never end them.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using MvvmCross;
using MvvmCross.Platforms.Android;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Resources;

namespace QUAMELIN.MyParcelLive.Android.Views
{
    /// <summary>
    /// Shows alert dialogs on the current top MvvmCross activity. Only the latest dialog and
    /// completion source are kept; the popup without buttons is kept apart, and Dismiss closes it.
    /// </summary>
    public class DialogService : IDialogService
    {
        private AlertDialog _dialog;
        private AlertDialog _internetPopup;
        /// <summary>
        /// Replaced on each ShowAsync; the button handlers capture the source they were built with,
        /// so an earlier dialog still completes its own task.
        /// </summary>
        private TaskCompletionSource<bool?> _tcs;
        /// <summary>
        /// Static, so IsInternetConnDialogDisplayed gives the same answer from every instance of
        /// the service.
        /// </summary>
        private static bool _isInternetPopupDisplayed;

        /// <summary>
        /// With no top activity nothing is shown and the caller gets true at once, as if OK had
        /// been pressed.
        /// </summary>
        public Task<bool?> ShowAsync(string title, string message, string okContent = null, string cancelContent = null, bool okBeforeCancel = false)
        {
            _tcs = new TaskCompletionSource<bool?>();
            var builder = BuildAlertView(title, message, okContent, cancelContent, _tcs, okBeforeCancel);
            if (builder == null)
                return Task.FromResult<bool?>(true);

            _dialog = builder.Create();
            _dialog.Show();
            return _tcs.Task;
        }

        public void ShowDialogWithoutButtons(string title, string message)
        {
            var mvxTopActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
            if (mvxTopActivity?.Activity == null)
                return;

            var builder = new AlertDialog.Builder(mvxTopActivity.Activity)
                .SetCustomTitle(CreateTitle(title, mvxTopActivity))
                .SetMessage(message)
                .SetCancelable(false);
            // Show both creates and displays the dialog, and the result is kept so Dismiss can
            // close it later.
            _internetPopup = builder.Show();
            // Static flag, set only here and cleared only in Dismiss, which closes this popup.
            _isInternetPopupDisplayed = true;
        }
        public bool IsInternetConnDialogDisplayed()
        {
            return _isInternetPopupDisplayed;
        }
        public void Dismiss()
        {
            // Null-conditional, so Dismiss before any popup was shown only clears the flag.
            _internetPopup?.Dismiss();
            _isInternetPopupDisplayed = false;
        }

        private static AlertDialog.Builder BuildAlertView(string title, string message, string ok, string cancel, TaskCompletionSource<bool?> tcs, bool okBeforeCancel)
        {
            var mvxTopActivity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
            // A null return tells ShowAsync to skip showing and complete with true.
            if (mvxTopActivity?.Activity == null)
                return null;

            var builder = new AlertDialog.Builder(mvxTopActivity.Activity)
                .SetCustomTitle(CreateTitle(title, mvxTopActivity))
                .SetMessage(message)
                .SetCancelable(false);

            AddButtons(builder, tcs, ok, cancel, okBeforeCancel);

            return builder;
        }

        /// <summary>
        /// Example: ok "Yes", cancel "No", okBeforeCancel false gives positive "Yes" → true and
        /// negative "No" → false. With okBeforeCancel true, positive shows "No" → false and
        /// negative shows "Yes" → true. The two labels swap slots, while pressing the OK label
        /// still yields true.
        /// </summary>
        private static void AddButtons(AlertDialog.Builder builder, TaskCompletionSource<bool?> tcs, string ok, string cancel, bool okBeforeCancel)
        {
            bool okResult;
            bool cancelResult;
            string aux;

            // With neither label given, an OK button is added, as the dialog cannot be cancelled.
            if (string.IsNullOrWhiteSpace(ok) && string.IsNullOrWhiteSpace(cancel))
                ok = Strings.Ok;

            string toPositive = ok, toNegative = cancel;
            if (okBeforeCancel)
            {
                aux = toPositive;
                toPositive = toNegative;
                toNegative = aux;
            }

            if (!okBeforeCancel)
            {
                okResult = true;
                cancelResult = false;
            }
            else
            {
                okResult = false;
                cancelResult = true;
            }

            // A blank label adds no button. For example, with ok empty and cancel "Close", only a
            // negative button completes the task, with the cancel result.
            if (!string.IsNullOrWhiteSpace(toPositive))
            {
                builder.SetPositiveButton(toPositive, (s, e) => tcs.SetResult(okResult));
            }

            if (!string.IsNullOrWhiteSpace(toNegative))
            {
                builder.SetNegativeButton(toNegative, (s, e) => tcs.SetResult(cancelResult));
            }
        }
        /// <summary>
        /// Builds the bold, 20-unit title view used by both dialog kinds. The margins and padding
        /// here are given in pixels, and the text colour comes from the AlertTitleColor resource.
        /// </summary>
        private static TextView CreateTitle(string title, IMvxAndroidCurrentTopActivity mvxTopActivity)
        {
            LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
            layoutParams.SetMargins(20, 0, 35, 0);
            TextView customTitle = new TextView(mvxTopActivity.Activity)
            {
                Text = title,
                TextSize = 20,
                Typeface = Typeface.DefaultBold,
                LayoutParameters = layoutParams
            };
            customTitle.SetTextColor(new Color(ContextCompat.GetColor(global::Android.App.Application.Context,Resource.Color.AlertTitleColor)));
            customTitle.SetPadding(20, 30, 0, 25);

            return customTitle;
        }
    }
}
