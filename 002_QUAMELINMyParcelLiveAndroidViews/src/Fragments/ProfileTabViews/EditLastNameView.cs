/*
 * Builds the last-name editing screen. OnCreateView inflates the layout with binding, sets a
 * formatted toolbar title and binds the toolbar back button's Click to
 * NavigateBackToProfileCommand. It then calls MainView.SetTabHostToInvisible before returning the
 * view. The fragment is the untyped MvxFragment, but the binding set is typed to
 * EditLastNameViewModel so that command expressions resolve.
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
    public class EditLastNameView : MvxFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.layout_edit_last_name, null);
            var actionBar = SetActionBar(view);
            var backButton = actionBar.FindViewById<RelativeLayout>(Resource.Id.BackButton);
            var bindingSet = this.CreateBindingSet<EditLastNameView, QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.EditLastNameViewModel>();
            bindingSet.Bind(backButton).For("Click").To(vm => vm.NavigateBackToProfileCommand);
            bindingSet.Apply();
            // This call runs on every view creation, so each time this screen's view is rebuilt it
            // calls MainView.SetTabHostToInvisible again.
            MainView.SetTabHostToInvisible();
            return view;
        }
        LinearLayout SetActionBar(View view)
        {
            var toolbar = view.FindViewById<LinearLayout>(Resource.Id.Toolbar);
            var textview = toolbar.FindViewById<TextView>(Resource.Id.PageTitle);
            // Html.FromHtml turns any markup in the title resource into styled text, which is why
            // TextFormatted is set rather than Text.
            textview.TextFormatted = global::Android.Text.Html.FromHtml(Resources.GetString(Resource.String.lastName_pageTitle));
            return toolbar;
        }
    }
}
