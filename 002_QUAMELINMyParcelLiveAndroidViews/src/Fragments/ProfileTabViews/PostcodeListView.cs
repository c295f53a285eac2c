/*
 * Shows the postcode result list in the registration flow. OnCreateView inflates the layout with
 * binding and titles the toolbar with the shared registration header. It then binds three controls
 * to PostcodeListViewModel commands: the toolbar back button goes back to the postcode search, the
 * toolbar link layout closes registration, and a manual-lookup text view switches to manual
 * address entry. Finally it calls MainView.SetTabHostToInvisible.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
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
    public class PostcodeListView : MvxFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.layout_postcode_list, null);

            var manualLookupText = view.FindViewById<TextView>(Resource.Id.manualLookupText);
            var actionBar = SetActionBar(view);
            // The link layout and the back button both live in the toolbar, so they are looked up
            // on the view that SetActionBar returned.
            var linkLayout = actionBar.FindViewById<RelativeLayout>(Resource.Id.LinkLayout);
            var backButton = actionBar.FindViewById<RelativeLayout>(Resource.Id.BackButton);

            var bindingSet = this.CreateBindingSet<PostcodeListView, QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.PostcodeListViewModel>();
            bindingSet.Bind(backButton).For("Click").To(vm => vm.NavigateBackToSearchPostcodeCommand);
            bindingSet.Bind(linkLayout).For("Click").To(vm => vm.CloseRegistrationCommand);
            // A plain TextView becomes tappable here because its Click event is bound to
            // EnterAddressManuallyCommand.
            bindingSet.Bind(manualLookupText).For("Click").To(vm => vm.EnterAddressManuallyCommand);
            bindingSet.Apply();
            MainView.SetTabHostToInvisible();
            return view;
        }

        LinearLayout SetActionBar(View view)
        {
            var toolbar = view.FindViewById<LinearLayout>(Resource.Id.Toolbar);
            var textview = toolbar.FindViewById<TextView>(Resource.Id.PageTitle);
            // The same registration_pageHeader string titles the search, list and registration
            // screens, so editing that resource changes all of them.
            textview.Text = Resources.GetString(Resource.String.registration_pageHeader);
            return toolbar;
        }
    }
}
