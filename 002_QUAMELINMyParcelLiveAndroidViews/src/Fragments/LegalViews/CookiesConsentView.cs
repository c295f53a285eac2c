/*
 * Shows a cookie-consent dialog that the user must answer before continuing, with a first screen
 * (accept all, reject all, or choose) and a preferences screen for performance and marketing
 * cookies. OnCreateView inflates the layout, looks up every widget, and then calls CreateWebView
 * and SetBindings in turn. The buttons and radio buttons forward their clicks to view-model
 * commands, and view-model flags decide which screen and warning are visible. The fragment also
 * listens to its own scroll view and to the dialog's keys, so reaching the bottom of the
 * preferences and pressing Back both report back to the view model.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.Fragment.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using QUAMELIN.MyParcelLive.Android.Interfaces;
using QUAMELIN.MyParcelLive.Core.ViewModels.Legal;
using Object = Java.Lang.Object;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.LegalViews
{
    /// <summary>
    /// Dialog fragment that is its own scroll listener and its own dialog key listener, so
    /// OnScrollChanged and OnKey below are the callbacks for the listeners registered in
    /// OnCreateView.
    /// </summary>
    public class CookiesConsentView : MvxDialogFragment<CookieConsentViewModel>, ViewTreeObserver.IOnScrollChangedListener, IDialogInterfaceOnKeyListener
    {
        #region instance variables

        private Button _acceptButton;
        private Button _savePrefButton;
        private Button _rejectButton;
        private TextView _letMeChooseButton;
        private RadioButton _performanceAcceptRadioButton;
        private RadioButton _performanceRejectRadioButton;
        private RadioButton _markAcceptRadioButton;
        private RadioButton _markRejectRadioButton;
        private WebView _cookieConsentWebview;
        private WebView _cookiePreferenceWebview;
        /// <summary>
        /// HTML bodies read from string resources in CreateWebView and rendered directly into the
        /// matching web views.
        /// </summary>
        private string _cookieConsentContent;
        private string _cookiePreferenceContent;
        private RelativeLayout _cookiesConsentView;
        private RelativeLayout _preferenceConsentView;
        private LinearLayout _warningMessage;
        private ScrollView _scrollView;
        private RadioGroup _performanceRadioGroup;
        private RadioGroup _markRadioGroup;
        /// <summary>
        /// Localized label kept so its full length can be used when underlining it.
        /// </summary>
        private string _letMeChooseButtonText;
        private WebView _marketingCookiesWebview;
        private string _marketingCookieContent;

        #endregion

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // Inflated with a null parent, so the root view is not attached to a container here;
            // the dialog hosts it.
            var view = this.BindingInflate(Resource.Layout.fragment_cookies, null);

            _acceptButton = view.FindViewById<Button>(Resource.Id.AddMoreButton);
            _letMeChooseButton = view.FindViewById<TextView>(Resource.Id.letMeChooseButton);
            _savePrefButton = view.FindViewById<Button>(Resource.Id.savePreferenceButton);
            _rejectButton = view.FindViewById<Button>(Resource.Id.rejectButton);

            _cookiesConsentView = view.FindViewById<RelativeLayout>(Resource.Id.cookie_cosent_view);
            _preferenceConsentView = view.FindViewById<RelativeLayout>(Resource.Id.preference_view);
            _warningMessage = view.FindViewById<LinearLayout>(Resource.Id.warningMessage);
            _performanceRadioGroup = view.FindViewById<RadioGroup>(Resource.Id.performance_cookie_radio_group);
            _markRadioGroup = view.FindViewById<RadioGroup>(Resource.Id.mark_cookie_radio_group);
            _performanceAcceptRadioButton = view.FindViewById<RadioButton>(Resource.Id.performance_accept_radio_btn);
            _performanceRejectRadioButton = view.FindViewById<RadioButton>(Resource.Id.performance_reject_radio_btn);
            _markAcceptRadioButton = view.FindViewById<RadioButton>(Resource.Id.mark_accept_radio_btn);
            _markRejectRadioButton = view.FindViewById<RadioButton>(Resource.Id.mark_reject_radio_btn);
            _cookieConsentWebview = view.FindViewById<WebView>(Resource.Id.cookie_consent_webview_container);
            _cookiePreferenceWebview = view.FindViewById<WebView>(Resource.Id.cookie_preference_webview_container);
            _scrollView = view.FindViewById<ScrollView>(Resource.Id.preference_parent_scrollview);
            // Registers this fragment on the scroll view's tree observer, which is what makes
            // OnScrollChanged run as the preferences list scrolls.
            _scrollView.ViewTreeObserver.AddOnScrollChangedListener(this);

            _letMeChooseButtonText = Resources.GetString(Resource.String.let_me_choose);
            _marketingCookiesWebview = view.FindViewById<WebView>(Resource.Id.marketing_cookie_webview_container);
            var content = new SpannableString(_letMeChooseButtonText);
            // The underline covers the whole label, from index 0 to its length, so the TextView
            // looks like a link.
            content.SetSpan(new UnderlineSpan(), 0, _letMeChooseButtonText.Length, 0);
            _letMeChooseButton.TextFormatted = content;
            // Back presses are routed to OnKey and outside touches are ignored, so the dialog can
            // only be left through its buttons or the Back handling.
            Dialog.SetOnKeyListener(this);
            Dialog.SetCanceledOnTouchOutside(false);

            // The web views need content and clients before the bindings are applied and the
            // dialog is shown.
            CreateWebView();
            SetBindings();

            return view;
        }

        #region Set bindings

        private void SetBindings()
        {
            var set = this.CreateBindingSet<CookiesConsentView, CookieConsentViewModel>();

            // Every control, radio buttons included, is bound through its Click event, so choices
            // reach the view model as commands rather than as checked state.
            set.Bind(_acceptButton).For("Click").To(vm => vm.AcceptAllCommand);
            set.Bind(_letMeChooseButton).For("Click").To(vm => vm.PreferenceCommand);
            set.Bind(_savePrefButton).For("Click").To(vm => vm.SavePrefCommand);
            set.Bind(_rejectButton).For("Click").To(vm => vm.RejectAllCommand);
            set.Bind(_performanceAcceptRadioButton).For("Click").To(vm => vm.AcceptPerformanceCommand);
            set.Bind(_performanceRejectRadioButton).For("Click").To(vm => vm.RejectPerformanceCommand);
            set.Bind(_markAcceptRadioButton).For("Click").To(vm => vm.AcceptMarketingCommand);
            set.Bind(_markRejectRadioButton).For("Click").To(vm => vm.RejectMarketingCommand);
            // With the Visibility converter, true shows the view and false collapses it to Gone,
            // letting the view model switch between the consent and preference screens.
            set.Bind(_cookiesConsentView).For(v => v.Visibility).To(vm => vm.ShowConsentView).WithConversion("Visibility");
            set.Bind(_preferenceConsentView).For(v => v.Visibility).To(vm => vm.ShowPreferencesView).WithConversion("Visibility");
            set.Bind(_warningMessage).For(v => v.Visibility).To(vm => vm.ShowErrorMessage).WithConversion("Visibility");
            
            set.Apply();
        }

        #endregion

        #region Create WebView

        /// <summary>
        /// This method is used for creating webviews
        /// </summary>
        private void CreateWebView()
        {
            // Both strings are HTML loaded from resources, not from the network.
            _cookieConsentContent = Resources.GetString(Resource.String.cookieConsentContent);
            _marketingCookieContent = Resources.GetString(Resource.String.marketingCookieContent);

            // A single callback object is shared by all three web views, so a link intercepted in
            // any of them ends in LaunchCookiesPolicy.
            InterceptUrlCallback interceptCallback = new InterceptUrlCallback(this.LaunchCookiesPolicy);

            //This is the cookie consent popup content
            _cookieConsentWebview.Settings.JavaScriptEnabled = true;
            // A null base URL and a null history URL load the resource string as a standalone HTML
            // page with UTF-8 encoding.
            _cookieConsentWebview.LoadDataWithBaseURL(null, _cookieConsentContent, "text/html", "utf-8", null);
            _cookieConsentWebview.SetWebViewClient(new CustomWebViewClient(interceptCallback));

            _cookiePreferenceContent = Resources.GetString(Resource.String.cookiePreferenceContent);

            //This is the cookie preference popup content
            _cookiePreferenceWebview.Settings.JavaScriptEnabled = true;
            _cookiePreferenceWebview.LoadDataWithBaseURL(null, _cookiePreferenceContent, "text/html", "utf-8", null);
            _cookiePreferenceWebview.SetWebViewClient(new CustomWebViewClient(interceptCallback));

            _marketingCookiesWebview.Settings.JavaScriptEnabled = true;
            _marketingCookiesWebview.LoadDataWithBaseURL(null, _marketingCookieContent, "text/html", "utf-8", null);
            _marketingCookiesWebview.SetWebViewClient(new CustomWebViewClient(interceptCallback));
        }


        /// <summary>
        /// This method is used to opens the app cookies policy screen.
        /// </summary>
        /// <param name="url">This is used for url of cookie policy</param>
        private void LaunchCookiesPolicy(string url)
        {
            // The url argument is not used; the view model command decides what policy page to
            // open.
            ViewModel.LaunchCookiePolicyCommand.Execute();
        }

        #endregion

        #region ScrollViewChanged event implementation

        public void OnScrollChanged()
        {
            // The bottom is reached when the content height minus the viewport height is at or
            // below ScrollY; for example, with 1500 px of content in a 600 px view, this holds
            // once ScrollY reaches 900. It only counts while the preferences screen is showing,
            // and the command runs on every scroll change past that point.
            if (_scrollView.GetChildAt(0).Height - _scrollView.Height <= _scrollView.ScrollY && ViewModel.ShowPreferencesView)
            {
                ViewModel.ShowAlertCommand.Execute();
            }
        }

        #endregion

        #region Hardware keyboard actions

        public bool OnKey(IDialogInterface dialog, [GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Back)
            {
                // Back is only allowed to close the dialog normally once the view model reports
                // that the terms were accepted.
                var userAccepted = ViewModel.UserAcceptedTermsConditions();
                if (!userAccepted)
                {
                    // Without acceptance, the whole activity stack of this affinity is finished,
                    // and returning true consumes the key.
                    Activity.FinishAffinity();
                    return true;
                }
                // Returning false lets the dialog apply its default Back handling.
                return false;
            }
            return false;
        }

        #endregion
    }
}
