/*
 * Shows the profile screen, which has two tab buttons, account and delivery information, styled
 * with a font loaded from the app's assets. At creation the account tab is made bold. Each tab's
 * click handler then sets the other tab to regular and itself to bold, both with the loaded font.
 * The screen calls MainView.SetTabHostToVisible both when its view is created and on every resume.
 * On resume it also calls ViewModel.ViewAppearing.
 */
using System;
using Android.Graphics;
using Android.OS;
using Android.Views;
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
    public class ProfileView : MvxFragment<ProfileViewModel>
    {
        Button _accountTab;
        Button _deliveryInfoTab;
        /// <summary>
        /// Assigned once in GetFont. Both tab style methods pass it to SetTypeface, so GetFont has
        /// to run before any style call.
        /// </summary>
        Typeface _font;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.layout_profile, null);
            _accountTab = view.FindViewById<Button>(Resource.Id.accountTab);
            _accountTab.Click += OnAccountTabClick;
            _deliveryInfoTab = view.FindViewById<Button>(Resource.Id.deliveryInfoTab);
            _deliveryInfoTab.Click += OnDeliveryInfoTabClick;
            // GetFont must come before SetActiveTab, because SetAccountTabStyle uses _font.
            GetFont();
            // Only the account tab is styled at start. The delivery tab keeps the layout's
            // typeface until a tab is clicked.
            SetActiveTab();
            SetActionBar(view);
            var bindingSet = this.CreateBindingSet<ProfileView, ProfileViewModel>();
            bindingSet.Apply();
            MainView.SetTabHostToVisible();
            return view;
        }
        public override void OnResume()
        {
            // ViewAppearing and the visibility call run on every resume, including when the user
            // returns from a screen that hid the tab host, before base.OnResume completes.
            base.ViewModel.ViewAppearing();
            MainView.SetTabHostToVisible();
            base.OnResume();
        }
        void GetFont()
        {
            // The current top activity is resolved from the MvvmCross IoC container, and the font
            // file is read through its application context's assets.
            var activity = Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>();
            _font = Typeface.CreateFromAsset(activity.Activity.ApplicationContext.Assets, "fonts/Effra_Rg.ttf");
        }
        void OnAccountTabClick(object sender, EventArgs e)
        {
            // The other tab is reset to the regular style first and the clicked tab is made bold,
            // so after any click exactly one tab is bold.
            SetDeliveryInformationTabStyle(Typeface.Default.Style);
            SetAccountTabStyle(Typeface.DefaultBold.Style);

        }
        void OnDeliveryInfoTabClick(object sender, EventArgs e)
        {
            SetAccountTabStyle(Typeface.Default.Style);
            SetDeliveryInformationTabStyle(Typeface.DefaultBold.Style);
        }
        void SetAccountTabStyle(TypefaceStyle style)
        {
            _accountTab.SetTypeface(_font, style);
        }
        void SetActionBar(View view)
        {
            var toolbar = view.FindViewById<LinearLayout>(Resource.Id.Toolbar);
            var textview = toolbar.FindViewById<TextView>(Resource.Id.PageTitle);
            textview.Text = Resources.GetString(Resource.String.profile_pageTitle);
        }
        void SetActiveTab()
        {
            SetAccountTabStyle(Typeface.DefaultBold.Style);
        }
        void SetDeliveryInformationTabStyle(TypefaceStyle style)
        {
            _deliveryInfoTab.SetTypeface(_font, style);
        }
    }
}
