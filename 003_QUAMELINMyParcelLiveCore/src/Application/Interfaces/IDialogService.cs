/*
 * Declares modal dialogs: an awaited one with optional button labels, and a button-less one closed
 * through Dismiss. The awaited result is a nullable bool, so it has a third outcome besides ok and
 * cancel.
 */
using System.Threading.Tasks;

namespace QUAMELIN.MyParcelLive.Core.Application.Interfaces
{
    public interface IDialogService
    {
        Task<bool?> ShowAsync(string title,
            string message,
            string? okContent = null,
            string? cancelContent = null,
            bool okBeforeCancel = false);
        void ShowDialogWithoutButtons(string title, string message);
        void Dismiss();
        bool IsInternetConnDialogDisplayed();
    }
}
