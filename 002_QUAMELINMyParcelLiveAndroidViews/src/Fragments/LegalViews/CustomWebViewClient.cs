/*
 * Intercepts every navigation in the WebViews that use it, and the WebView never loads a URL
 * itself. URLs containing the https scheme open in an external app through an ACTION_VIEW intent,
 * with consent and Adobe ID values added for one host. Certain policy URLs go to the callback, and
 * all other URLs are dropped. After each page finishes loading, the client calls the page's
 * receivedData script with 'Android'.
 */
using System;
using Android.Webkit;
using MvvmCross;
using MvvmCross.Logging;
using QUAMELIN.MyParcelLive.Android.Interfaces;
using QUAMELIN.MyParcelLive.Android.Views.Components;
using QUAMELIN.MyParcelLive.Core.Constants;
using QUAMELIN.MyParcelLive.Core.ViewModels.Common;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.LegalViews
{
    public class CustomWebViewClient : WebViewClient
    {
        InterceptUrlCallback _nativeUrlCallback;
        public CustomWebViewClient(InterceptUrlCallback nativeUrlCallback)
        {
            _nativeUrlCallback = nativeUrlCallback;
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            var url = request.Url.ToString();

            if (string.IsNullOrEmpty(url)) return true;

            // Contains, not StartsWith, so the scheme string anywhere in the URL sends it to the
            // external branch.
            if (url.Contains(StringConstants.HttpsScheme))
            {
                // Parameters are added only when the host text matches and TealiumHandler is set;
                // otherwise the URL opens unchanged.
                if (url.Contains("carrier.example"))
                    if (MainView.TealiumHandler != null) {
                        // Appends with "?", or with "&" if the URL already has a query.
                        url += (url.Contains("?") ? "&" : "?") + "consent=" + MainView.TealiumHandler.GetConsentString();
                        if (!string.IsNullOrEmpty(AdobeManager.AdobeID))
                            url += "&" + AdobeManager.AdobeID;
                    }
                var externalIntent = new global::Android.Content.Intent(global::Android.Content.Intent.ActionView, global::Android.Net.Uri.Parse(url));
                // NewTask is needed because the activity is started from the application context
                // rather than an activity.
                externalIntent.SetFlags(global::Android.Content.ActivityFlags.NewTask);
                view.Context.ApplicationContext.StartActivity(externalIntent);
            }
            else if (url.Contains(StringConstants.PrivacyPolicyUrl) ||
                     url.Contains(StringConstants.CookiePolicyUrl) ||
                     url.Contains(StringConstants.TermsAndConditionsUrl) &&
                     url.Contains(StringConstants.LocalScheme))
            {
                _nativeUrlCallback(url);
            }
            else return true;

            // Every path returns true, so the WebView never navigates by itself.
            return true;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            // Calls the page-defined receivedData function; its result is ignored.
            view.EvaluateJavascript("receivedData('Android');", null);
        }
    }
}
