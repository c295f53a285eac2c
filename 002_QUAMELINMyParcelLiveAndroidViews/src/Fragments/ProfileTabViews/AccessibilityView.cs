/*
 * Shows a static accessibility page inside a fragment. OnCreateView inflates the layout with
 * MvvmCross binding and uses SetActionBar to title the toolbar. It then finds the back button, the
 * accessibility button, a web view and an image, and binds the two buttons' Click events to
 * view-model navigation commands. CreateWebView fills the web view from an HTML string resource
 * before the binding set is applied.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.Fragment.App;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.ProfileTabViews
{
    public class AccessibilityView : MvxFragment<AccessibilityViewModel>
    {
        WebView _accessibilityWebView;
        ImageView _accessibilityImage;
        string _accessibilityContent;
        RelativeLayout _toolbarBackButton;
        LinearLayout _accessibilityButton;
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.layout_accessibility, null);
            // SetActionBar returns the toolbar, so the back button is looked up inside the toolbar
            // rather than across the whole view.
            var actionBar = SetActionBar(view);
            _toolbarBackButton = actionBar.FindViewById<RelativeLayout>(Resource.Id.BackButton);
            _accessibilityButton = view.FindViewById<LinearLayout>(Resource.Id.AccessibilityButton);
            _accessibilityWebView = view.FindViewById<WebView>(Resource.Id.accessibilityWebView);
            _accessibilityImage = view.FindViewById<ImageView>(Resource.Id.accessibilityImageView);
            // The icon is set in code, so it replaces any image source the layout gives this view.
            _accessibilityImage.SetImageResource(Resource.Drawable.icon_accessible);
            var bindingSet = this.CreateBindingSet<AccessibilityView, AccessibilityViewModel>();
            // Bindings target the "Click" event by name: after Apply, a tap on the back button
            // runs NavigateBackToProfileCommand and a tap on the accessibility button runs
            // NavigateToRmAppCommand.
            bindingSet.Bind(_toolbarBackButton).For("Click").To(vm => vm.NavigateBackToProfileCommand);
            bindingSet.Bind(_accessibilityButton).For("Click").To(vm => vm.NavigateToRmAppCommand);
            CreateWebView();
            bindingSet.Apply();
            return view;
        }
        void CreateWebView()
        {
            _accessibilityContent = Resources.GetString(Resource.String.accessibility_content);
            // JavaScript is enabled before the load so that any script in the HTML resource can
            // run.
            _accessibilityWebView.Settings.JavaScriptEnabled = true;
            // With a null base URL and a null history URL, the string is loaded as an inline HTML
            // document decoded as UTF-8, and relative links in it have no base to resolve against.
            _accessibilityWebView.LoadDataWithBaseURL(null, _accessibilityContent, "text/html", "utf-8", null);
        }
        LinearLayout SetActionBar(View view)
        {
            var toolbar = view.FindViewById<LinearLayout>(Resource.Id.Toolbar);
            var textview = toolbar.FindViewById<TextView>(Resource.Id.PageTitle);
            textview.Text = Resources.GetString(Resource.String.accessibility_pageTitle);
            return toolbar;
        }
    }
}
