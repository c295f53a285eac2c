/*
 * Shows the email-editing screen of the profile tab. The fr_editemail layout is inflated with
 * binding, and the custom action bar title is filled from the Email_Header string. The header's
 * back button is bound to the view model's command for going back to the profile, and the tab bar
 * is hidden while this screen is built.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Plugin.Messenger;
using QUAMELIN.MyParcelLive.Android.Views.Messenger;
using QUAMELIN.MyParcelLive.Core.Resources;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab;
using QUAMELIN.MyParcelLive.Android.CustomControls.Windows;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.ProfileTabViews
{
    public class EditEmailView : MvxFragment<EditEmailViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.fr_editemail, null);

            var headerLayout = SetActionBar(view);

            var backButton = headerLayout.FindViewById<RelativeLayout>(Resource.Id.fr_profile_backbutton);

            var set = this.CreateBindingSet<EditEmailView, EditEmailViewModel>();
            set.Bind(backButton).For("Click").To(vm => vm.NavigateBackToProfileCommand);
            set.Apply();

            // Hide tab bar
            MainView.SetTabHostToInvisible();

            return view;
        }

        /// <summary>
        /// Sets the title through Html.FromHtml, so HTML markup in the Email_Header resource is
        /// rendered as styled text instead of being shown literally. It returns the header layout
        /// so OnCreateView can find the back button inside it.
        /// </summary>
        private LinearLayout SetActionBar(View view)
        {
            var headerLayout = view.FindViewById<LinearLayout>(Resource.Id.fr_custom_action_bar_layout);
            var headerTextTextView = headerLayout.FindViewById<TextView>(Resource.Id.fr_custom_action_bar_title);
            headerTextTextView.TextFormatted = Html.FromHtml(Resources.GetString(Resource.String.Email_Header));

            return headerLayout;
        }


    }
}
