/*
 * Checks whether a named app is installed, and redirects by URL to a store, a website or that app.
 */
namespace QUAMELIN.MyParcelLive.Core.Application.Interfaces
{
    public interface IRMNavigationService
    {
        bool IsRMAppInstalled(string appName);
        void RedirectToStore(string url);
        void RedirectToWeb(string url);
        void RedirectToRMApp(string url, string appName);
    }
}
