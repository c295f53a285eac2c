/*
 * Shows HTML supplied by InAppWebViewModel as a frameless full-screen dialog, with a toolbar whose
 * title is taken from the view model and a back button bound to NavigateBackCommand. Link taps go
 * through CustomWebViewClient, which passes some policy URLs to LaunchPolicy: the terms URL acts
 * as a back press, and the cookie policy URL goes to NativeUrlCommand. CustomWebView adds a Text
 * property that loads any non-empty HTML assigned to it, so the binding has a string target to
 * set.
 */
using AndroidX.Fragment.App;
using Android.OS;
using Android.Content;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using QUAMELIN.MyParcelLive.Core.ViewModels.Common;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Binding.BindingContext;
using QUAMELIN.MyParcelLive.Core;
using QUAMELIN.MyParcelLive.Android.Views.Components;
using Android.Webkit;
using QUAMELIN.MyParcelLive.Core.Constants;
using QUAMELIN.MyParcelLive.Core.Network.Utilities;
using QUAMELIN.MyParcelLive.Core.Utilities.Providers;
using MvvmCross;
using QUAMELIN.MyParcelLive.Android.Interfaces;
using QUAMELIN.MyParcelLive.Android.Views.Fragments.LegalViews;
using Android.Security;
using MvvmCross.Core;
using MvvmCross.Logging;
using QUAMELIN.MyParcelLive.Core.Utilities.Logging;
using Android.Views;
using Android.Widget;
using QUAMELIN.MyParcelLive.Core.Utilities;
using Android;
using QUAMELIN.MyParcelLive.Android.CustomControls.FlexboxLayout;
using Google.Android.Material.RadioButton;
using QUAMELIN.MyParcelLive.Core.Models;
using static Android.Views.ViewTreeObserver;
using Android.Text;
using MvvmCross.Platforms.Android;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.Common
{
    public class InAppWebView : MvxDialogFragment<InAppWebViewModel>
    {
        private CustomWebView _webView;
        private RelativeLayout _toolbarBackButton;
        private ProgressBar _spinner;
        private InterceptUrlCallback _callback;
        private string html;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // DialogFragment applies its style when the dialog is created, so it is set here in
            // OnCreate, before any view is built.
            SetStyle(StyleNoFrame, Resource.Style.DialogStyleNoAnimation);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.view_webview, null);
            // The title is read once from ViewModel.Title when the view is created; it is not
            // bound, so later changes do not show.
            var toolbarLayout = SetActionBar(view);
            _toolbarBackButton = toolbarLayout.FindViewById<RelativeLayout>(Resource.Id.toolbarBackLayout);
            _webView = view.FindViewById<CustomWebView>(Resource.Id.webView);
            _spinner = view.FindViewById<ProgressBar>(Resource.Id.spinner);
            CreateWebView(GetCallback());
            SetBindings();
            return view;
        }

        private InterceptUrlCallback GetCallback() => _callback;

        private void CreateWebView(InterceptUrlCallback callback)
        {
            // Link interception is routed to LaunchPolicy.
            callback = new InterceptUrlCallback(LaunchPolicy);
            _webView.Settings.JavaScriptEnabled = true;
            // Pinch zoom is on, but the on-screen zoom buttons are hidden.
            _webView.Settings.BuiltInZoomControls = true;
            _webView.Settings.DisplayZoomControls = false;
            _webView.SetWebViewClient(new CustomWebViewClient(callback));
        }

        private void SetBindings()
        {
            var set = this.CreateBindingSet<InAppWebView, InAppWebViewModel>();
            set.Bind(_toolbarBackButton).For("Click").To(vm => vm.NavigateBackCommand);
            set.Bind(_spinner).For(v => v.Visibility).To(vm => vm.ShowSpinner).WithConversion("Visibility", null);
            // CustomWebView.Text skips null or empty values, so the page is loaded only once the
            // view model provides HTML.
            set.Bind(_webView).For(v => v.Text).To(vm => vm.HtmlString).WithConversion("Text", null);
            set.Apply();
        }

        private LinearLayout SetActionBar(View view)
        {
            var barLayout = view.FindViewById<LinearLayout>(Resource.Id.toolbarLayout);
            barLayout.FindViewById<TextView>(Resource.Id.toolbar_title).Text = ViewModel.Title;
            return barLayout;
        }

        /// <summary>
        /// Matches by exact equality, while CustomWebViewClient matches by Contains, so a URL that
        /// only contains a policy URL reaches here and takes neither branch.
        /// </summary>
        private void LaunchPolicy(string url)
        {
            if (url.Equals(StringConstants.TermsAndConditionsUrl))
            {
                // Firing the back button's click runs its bound NavigateBackCommand, exactly as if
                // the user had tapped it.
                _toolbarBackButton.CallOnClick();
            }
            else if (url.Equals(StringConstants.CookiePolicyUrl))
            {
                ViewModel.NativeUrlCommand.Execute(url);
            }
        }
    }

    /// <summary>
    /// The constructor that takes an attribute set lets this view be inflated from a layout file.
    /// </summary>
    public class CustomWebView : WebView
    {
        public CustomWebView(Context context, global::Android.Util.IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        private string _text;
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                // An empty or null value keeps the page that is currently loaded.
                if (string.IsNullOrEmpty(value)) return;
                _text = value;
                // Loading against StringConstants.BaseUrl lets relative links and resources in the
                // HTML resolve against that URL; no history URL is given.
                LoadDataWithBaseURL(StringConstants.BaseUrl, _text, "text/html", "utf-8", null);
            }
        }
    }
}
