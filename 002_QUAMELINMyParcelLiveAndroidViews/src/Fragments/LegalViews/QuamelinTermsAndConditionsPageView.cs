/*
 * Shows the terms and conditions as a fragment whose text comes from the view model through a
 * binding on a custom web view. OnCreateView inflates the layout and builds the toolbar title from
 * ViewModel.Title, so the view model must already be set by then. It then hides the accept button,
 * configures the web view with zoom and a link-intercepting client, and applies the bindings for
 * the spinner, the text and the back button.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using QUAMELIN.MyParcelLive.Android.Interfaces;
using QUAMELIN.MyParcelLive.Core.ViewModels.Legal;
using QUAMELIN.MyParcelLive.Android.Views.Fragments.Common;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.LegalViews
{
    class QuamelinTermsAndConditionsPageView : MvxFragment<QuamelinTermsAndConditionsPageViewModel>
    {
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }

        /// <summary>
        /// The web view is a CustomWebView so that its Text property can be a binding target.
        /// </summary>
        private CustomWebView _webview;
        private LinearLayout _acceptButton;
        private ProgressBar _spinner;
        private RelativeLayout _toolbarBackButton;

        /// <summary>
        /// Private property wrapping the accept button field, with no extra logic.
        /// </summary>
        private LinearLayout AcceptButton
        {
            get { return _acceptButton; }
            set { _acceptButton = value; }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.fragment_terms_and_conditions, null);

            var toolbar = SetActionBar(view);
            _toolbarBackButton = toolbar.FindViewById<RelativeLayout>(Resource.Id.backButton);

            _webview = view.FindViewById<CustomWebView>(Resource.Id.termsAndConditionsWebview);
            AcceptButton = view.FindViewById<LinearLayout>(Resource.Id.AcceptTermsButton);

            // The accept button is always hidden in this fragment, so it can only be used to read
            // the terms.
            AcceptButton.Visibility = ViewStates.Gone;
            _spinner = view.FindViewById<ProgressBar>(Resource.Id.spinner);

            // Links intercepted by the web view client are passed to LaunchPrivacyPolicy through
            // this callback.
            InterceptUrlCallback interceptCallback = new InterceptUrlCallback(this.LaunchPrivacyPolicy);

            _webview.Settings.JavaScriptEnabled = true;
            // Pinch zoom is enabled while the on-screen zoom buttons stay hidden.
            _webview.Settings.BuiltInZoomControls = true;
            _webview.Settings.DisplayZoomControls = false;
            _webview.SetWebViewClient(new CustomWebViewClient(interceptCallback));
           
            SetBindings(view);
            return view;
        }

        #region Set bindings

        private void SetBindings(View view)
        {
            var set = this.CreateBindingSet<QuamelinTermsAndConditionsPageView, QuamelinTermsAndConditionsPageViewModel>();
            set.Bind(_spinner).For(v => v.Visibility).To(vm => vm.ShowSpinner).WithConversion("Visibility");
            // The page content arrives only through this binding, which uses the Text converter,
            // because the web view does not load a URL here.
            set.Bind(_webview).For(x => x.Text).To(vm => vm.TermsAndConditions).WithConversion("Text");
            // The toolbar back area runs the view model's navigation command instead of a local
            // handler.
            set.Bind(_toolbarBackButton).For("Click").To(vm => vm.NavigateBackCommand);
        
            set.Apply();
        }

        #endregion

        #region Action Bar Methods

        private LinearLayout SetActionBar(View view)
        {
            // The title comes from the view model at inflate time and is not bound, so later
            // changes to Title do not update it.
            var toolbar = view.FindViewById<LinearLayout>(Resource.Id.quamelin_terms_and_condition_toolbar);
            var titleText = toolbar.FindViewById<TextView>(Resource.Id.toolbar_title);
            titleText.Text = ViewModel.Title;
            return toolbar;
        }

        #endregion

        #region Implementation Methods

        /// <summary>
        /// This method is used to open QUAMELIN privacy policy.
        /// </summary>
        /// <param name="url">This is the url of privacy policy.</param>
        private void LaunchPrivacyPolicy(string url)
        {
            // The intercepted url is ignored and the view model command chooses the privacy policy
            // target.
            ViewModel.LaunchPrivacyPolicyCommand.Execute();
        }

        #endregion
    }
}
