/*
 * Shows a captcha page in a WebView inside a fixed-width dialog, with the HTML and spinner state
 * bound from CaptchaViewModel. The page reports results through one InterceptUrlCallback, which is
 * shared by the WebView client and a JavaScript interface named "captchahandler" and which leads
 * to LaunchHCaptcha. Two specific error tokens run the view model's error command and reset the
 * captcha in the page; any other non-empty token is sent for verification. Pausing the fragment
 * dismisses the captcha through the view model.
 */
using Android;
using Android.Hardware;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.Fragment.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.Logging;
using QUAMELIN.MyParcelLive.Core.Constants;
using QUAMELIN.MyParcelLive.Core.Utilities.Logging;
using QUAMELIN.MyParcelLive.Core.ViewModels.Common;
using QUAMELIN.MyParcelLive.Android.CustomControls;
using QUAMELIN.MyParcelLive.Android.Interfaces;
using QUAMELIN.MyParcelLive.Android.Views.Components;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;
using QUAMELIN.MyParcelLive.Android.Views.Fragments.LegalViews;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.Common
{
    public class CaptchaView : MvxDialogFragment<CaptchaViewModel>
    {
        private WebView _webView;
        private ProgressBar _activityIndicator;
        private RelativeLayout _captchaCloseButton;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.view_captcha, null);
            // Taps outside the dialog do not close it, so the bound close button and OnPause are
            // the only exits set up here.
            Dialog.SetCanceledOnTouchOutside(false);

            var window = Dialog.Window;
            if (window != null)
            {
                // The width leaves a 5dp margin on each side; at a density of 2.0, marginPx is 10,
                // so a 1080px-wide screen gives a 1060px window.
                var margin = 5;
                var marginPx = (int) TypedValue.ApplyDimension(ComplexUnitType.Dip, margin, Resources.DisplayMetrics);
                var width = Resources.DisplayMetrics.WidthPixels - (2 * marginPx);
                window.SetLayout(width, ViewGroup.LayoutParams.WrapContent);
                window.SetGravity(GravityFlags.Center);
                // A transparent window background lets the layout's own shape show without the
                // default dialog frame.
                window.SetBackgroundDrawable(new ColorDrawable(global::Android.Graphics.Color.Transparent));
            }

            _webView = view.FindViewById<WebView>(Resource.Id.captchaWebView);
            _activityIndicator = view.FindViewById<ProgressBar>(Resource.Id.captchaSpinner);
            _captchaCloseButton = view.FindViewById<RelativeLayout>(Resource.Id.cpCloseButtonLayout);
            
            // Must run after the fields are assigned, because it configures _webView directly.
            BuildCaptchaWebview();
            SetBindings(view);

            return view;
        }

        private void BuildCaptchaWebview()
        {
            _webView.Settings.JavaScriptEnabled = true;
            _webView.Settings.BuiltInZoomControls = true;
            _webView.Settings.DomStorageEnabled = true;
            _webView.Settings.DisplayZoomControls = false;
            var callback = new InterceptUrlCallback(LaunchHCaptcha);

            _webView.SetWebViewClient(new CustomWebViewClient(callback));
            // Page script reaches the interface object under the name "captchahandler".
            _webView.AddJavascriptInterface(new CustomJavaScriptInterface(Context, callback), "captchahandler");
        }

        private void LaunchHCaptcha(string token)
        {
            // These two tokens mark a setup or render failure, not a solved captcha, so they are
            // never sent for verification.
            if (token == "Error27FailedSetup" || token == "Error29FailedRender")
            {
                ViewModel.ShowCaptchaErrorCommand.Execute(null);
                Reset();
                return;
            }

            // Null or empty tokens are ignored.
            if (!string.IsNullOrEmpty(token))
                ViewModel.VerifyCaptchaCommand.Execute(token);
        }

        /// <summary>
        /// EvaluateJavascript is a WebView call, so the reset is posted to the UI thread.
        /// </summary>
        private void Reset()
        {
            Activity.RunOnUiThread(() =>
            {
                CaptchaReset();
            });
        }

        private void CaptchaReset()
        {
            // Calls the reset() function defined by the loaded page; the result is discarded.
            _webView.EvaluateJavascript("reset();", null);
        }

        private void SetBindings(View view)
        {
            var set = this.CreateBindingSet<CaptchaView, CaptchaViewModel>();
            set.Bind(_webView).For("Text").To(vm => vm.HtmlString).WithConversion("Text", null);
            set.Bind(_activityIndicator).For(v => v.Visibility).To(vm => vm.ShowSpinner).WithConversion("Visibility", null);
            set.Bind(_captchaCloseButton).For("Click").To(vm => vm.DismissCaptchaCommand);
            set.Apply();
        }

        public override void OnPause()
        {
            base.OnPause();
            // Leaving the screen, for example by backgrounding the app, dismisses the captcha
            // instead of keeping it open.
            ViewModel.DismissCaptchaCommand.Execute(null);
        }
    }
}
