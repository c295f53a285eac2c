/*
 * Shows the postcode search screen that starts address entry during registration. OnCreateView
 * inflates the layout with binding and titles the toolbar with the registration header. It binds
 * the toolbar link layout's Click to CloseRegistrationCommand and a manual-lookup text view's
 * Click to EnterAddressManuallyCommand on a SearchPostcodeViewModel-typed binding set, then calls
 * MainView.SetTabHostToInvisible.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.ProfileTabViews
{
    public class SearchPostcodeView : MvxFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.layout_search_postcode, null);

            var manualLookupText = view.FindViewById<TextView>(Resource.Id.manualLookupText);
            var actionBar = SetActionBar(view);
            // The link layout is looked up within the toolbar returned by SetActionBar.
            var linkLayout = actionBar.FindViewById<RelativeLayout>(Resource.Id.LinkLayout);

            var bindingSet = this.CreateBindingSet<SearchPostcodeView, QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.SearchPostcodeViewModel>();
            bindingSet.Bind(linkLayout).For("Click").To(vm => vm.CloseRegistrationCommand);
            // The TextView gets tap behaviour only through this Click binding, which leads to
            // manual address entry.
            bindingSet.Bind(manualLookupText).For("Click").To(vm => vm.EnterAddressManuallyCommand);
          
            bindingSet.Apply();
            MainView.SetTabHostToInvisible();
            return view;
        }

        LinearLayout SetActionBar(View view)
        {
            var toolbar = view.FindViewById<LinearLayout>(Resource.Id.Toolbar);
            var textview = toolbar.FindViewById<TextView>(Resource.Id.PageTitle);
            // This shares registration_pageHeader with the other registration screens, so all of
            // them show the same title.
            textview.Text = Resources.GetString(Resource.String.registration_pageHeader);
            return toolbar;
        }
    }
}
