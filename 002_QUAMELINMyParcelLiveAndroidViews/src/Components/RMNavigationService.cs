/*
 * Opens other apps, store pages and web pages through Android intents, using the application
 * context taken when the service is built. IsRMAppInstalled treats any package manager exception,
 * such as an unknown package name, as not installed. Store and web redirects share OpenUrl, which
 * starts a view intent. RedirectToRMApp starts the named package's launch activity with the URL as
 * its data. Every failure is swallowed, so callers get no error back.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;

using QUAMELIN.MyParcelLive.Core.Application.Interfaces;

namespace QUAMELIN.MyParcelLive.Android.Views.Components
{
    public class RMNavigationService : IRMNavigationService
    {
        private readonly Context _context;

        public RMNavigationService()
        {
            // The application context outlives any single activity, which is why intents started
            // from it need the NewTask flag.
            _context = Application.Context;
        }

        public bool IsRMAppInstalled(string appName)
        {
            try
            {
                return _context.PackageManager.GetPackageInfo(appName, 0) != null;
            }
            catch
            {
                return false;
            }
        }

        public void RedirectToStore(string url)
        {
            OpenUrl(url);
        }

        public void RedirectToWeb(string url)
        {
            OpenUrl(url);
        }

        public void RedirectToRMApp(string url, string appName)
        {
            try
            {
                // Returns only when both values are empty; with just one empty the call goes on,
                // and any exception is swallowed below.
                if (string.IsNullOrEmpty(appName) && string.IsNullOrEmpty(url))
                {
                    return;
                }
                var intentApp = _context.PackageManager.GetLaunchIntentForPackage(appName);
                // The package manager returns null when the package is not installed or has no
                // launcher activity, and then nothing is started.
                if (intentApp != null)
                {
                    intentApp.SetData(global::Android.Net.Uri.Parse(url));
                    intentApp.AddCategory(Intent.CategoryLauncher);
                    _context.StartActivity(intentApp);
                }
            }
            catch { }
        }

        private void OpenUrl(string url)
        {
            try
            {
                if (string.IsNullOrEmpty(url))
                {
                    return;
                }
                var uri = global::Android.Net.Uri.Parse(url);
                var intent = new Intent(Intent.ActionView, uri);
                // Starting an activity from a non-activity context requires NewTask on Android;
                // without it StartActivity throws, and the catch would hide that.
                intent.SetFlags(ActivityFlags.NewTask);
                _context.ApplicationContext.StartActivity(intent);
            }
            catch { }
        }
    }
}
