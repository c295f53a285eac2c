using System.Threading.Tasks;
using MvvmCross.Base;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Resources;

namespace QUAMELIN.MyParcelLive.Core.Helpers
{
    /// <summary>
    /// The error dialogs shared by the screens. Each has a single OK button.
    /// </summary>
    public static class DialogServiceExtensions
    {
        public static Task ShowUnexpectedErrorAsync(this IDialogService dialogService, IMvxMainThreadAsyncDispatcher dispatcher)
        {
            return ShowErrorAsync(dialogService, dispatcher, Strings.UnexpectedErrorTitle, Strings.UnexpectedErrorMessage);
        }

        /// <summary>
        /// The message is the text the service sent with its refusal.
        /// </summary>
        public static Task ShowUnauthorisedErrorAsync(this IDialogService dialogService, IMvxMainThreadAsyncDispatcher dispatcher, string message)
        {
            return ShowErrorAsync(dialogService, dispatcher, Strings.UnauthorisedErrorTitle, message);
        }

        public static Task ShowServerErrorAsync(this IDialogService dialogService, IMvxMainThreadAsyncDispatcher dispatcher, string message)
        {
            return ShowErrorAsync(dialogService, dispatcher, Strings.ServerErrorName, message);
        }

        /// <summary>
        /// Shown through the dispatcher because callers often continue off the main thread after
        /// ConfigureAwait(false).
        /// </summary>
        private static Task ShowErrorAsync(IDialogService dialogService, IMvxMainThreadAsyncDispatcher dispatcher, string title, string message)
        {
            return dispatcher.ExecuteOnMainThreadAsync(() => dialogService.ShowAsync(title, message, Strings.Ok));
        }
    }
}
