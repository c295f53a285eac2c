/*
 * Builds the phone-number editing screen. OnCreateView inflates the layout with binding, gives the
 * toolbar a formatted title and binds the back button's Click to NavigateBackToProfileCommand on
 * an EditPhoneNumberViewModel-typed binding set. It then calls MainView.SetTabHostToInvisible.
 * Apart from the layout, title resource and view-model type, it follows the same steps as the
 * last-name screen.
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
    public class EditPhoneNumberView : MvxFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.layout_edit_phone_number, null);
            var actionBar = SetActionBar(view);
            // The back button is looked up within the toolbar that SetActionBar returned, not
            // within the whole inflated view.
            var backButton = actionBar.FindViewById<RelativeLayout>(Resource.Id.BackButton);  
            var bindingSet = this.CreateBindingSet<EditPhoneNumberView, QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.EditPhoneNumberViewModel>();
            bindingSet.Bind(backButton).For("Click").To(vm => vm.NavigateBackToProfileCommand);
            bindingSet.Apply();
            MainView.SetTabHostToInvisible();
            return view;
        }
        LinearLayout SetActionBar(View view)
        {
            var toolbar = view.FindViewById<LinearLayout>(Resource.Id.Toolbar);
            var textview = toolbar.FindViewById<TextView>(Resource.Id.PageTitle);
            // The title resource is parsed as HTML, so tags in it render as styling instead of
            // literal text.
            textview.TextFormatted = global::Android.Text.Html.FromHtml(Resources.GetString(Resource.String.phoneNumberTitle));
            return toolbar;
        }
    }
}
