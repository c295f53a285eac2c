/*
 * Shows the terms text in a web view with accept and back buttons, all wired to the view model.
 * OnCreate sets a frameless dialog style before the view exists. OnCreateView then finds the
 * views, configures the web view, and binds the spinner, the text and the buttons in a single
 * binding set.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using QUAMELIN.MyParcelLive.Android.Interfaces;
using QUAMELIN.MyParcelLive.Core.ViewModels.Legal;
using QUAMELIN.MyParcelLive.Android.Views.Fragments.Common;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.LegalViews
{
    /// <summary>
    /// The terms page opened from the terms popup, with the accept button shown. It is a frameless
    /// dialog like InAppWebView, so it sits above the popup that stays open underneath.
    /// </summary>
    public class QuamelinTermsAndConditionsView : MvxDialogFragment<QuamelinTermsAndConditionsViewModel>
    {
        private CustomWebView _webview;
        private LinearLayout _acceptButton;
        private ProgressBar _spinner;
        private RelativeLayout _toolbarBackButton;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Must be called in OnCreate, because the style is applied when the dialog is built,
            // and that happens before OnCreateView.
            SetStyle(StyleNoFrame, Resource.Style.DialogStyleNoAnimation);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.fragment_terms_and_conditions, null);

            var toolbar = view.FindViewById<LinearLayout>(Resource.Id.quamelin_terms_and_condition_toolbar);
            // The title is copied once here rather than bound, so a later change to
            // ViewModel.Title is not shown.
            toolbar.FindViewById<TextView>(Resource.Id.toolbar_title).Text = ViewModel.Title;
            _toolbarBackButton = toolbar.FindViewById<RelativeLayout>(Resource.Id.backButton);

            _webview = view.FindViewById<CustomWebView>(Resource.Id.termsAndConditionsWebview);
            _acceptButton = view.FindViewById<LinearLayout>(Resource.Id.AcceptTermsButton);
            _spinner = view.FindViewById<ProgressBar>(Resource.Id.spinner);

            // JavaScript is enabled for the terms page. Pinch zoom works, but the on-screen zoom
            // buttons are hidden.
            _webview.Settings.JavaScriptEnabled = true;
            _webview.Settings.BuiltInZoomControls = true;
            _webview.Settings.DisplayZoomControls = false;
            // Policy links in the terms go to the view model, which opens the privacy policy or
            // closes this page.
            _webview.SetWebViewClient(new CustomWebViewClient(new InterceptUrlCallback(url => ViewModel.NativeUrlCommand.Execute(url))));

            var set = this.CreateBindingSet<QuamelinTermsAndConditionsView, QuamelinTermsAndConditionsViewModel>();
            // The spinner's visibility follows ShowSpinner through the Visibility converter.
            set.Bind(_spinner).For(v => v.Visibility).To(vm => vm.ShowSpinner).WithConversion("Visibility");
            // The terms reach the web view through its Text property and the Text converter, not
            // by loading a URL.
            set.Bind(_webview).For(x => x.Text).To(vm => vm.TermsAndConditions).WithConversion("Text");
            set.Bind(_toolbarBackButton).For("Click").To(vm => vm.NavigateBackCommand);
            set.Bind(_acceptButton).For("Click").To(vm => vm.AcceptTCCommand);
            // None of the bindings take effect until Apply runs.
            set.Apply();

            return view;
        }
    }
}
