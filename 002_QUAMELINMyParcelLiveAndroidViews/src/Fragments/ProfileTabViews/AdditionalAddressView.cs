/*
 * Shows the additional-address screen in a fragment. It inflates the fr_addresses layout with
 * binding, puts the AdditionalAddress string into the shared custom action bar, and binds the
 * header's back and close buttons to view-model commands. The class derives from the non-generic
 * MvxFragment, so AdditionalAddressViewModel is named only in the binding set. The tab bar is
 * hidden while the screen is built.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Plugin.Messenger;
using QUAMELIN.MyParcelLive.Android.Views.Components;
using QUAMELIN.MyParcelLive.Android.Views.Messenger;
using QUAMELIN.MyParcelLive.Core.Application;
using QUAMELIN.MyParcelLive.Core.Resources;
using QUAMELIN.MyParcelLive.Core.ViewModels;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab;
using QUAMELIN.MyParcelLive.Android.CustomControls.Windows;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.ProfileTabViews
{
    public class AdditionalAddressView : MvxFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // With a null root the layout is not attached to the container here; the fragment
            // framework adds the returned view itself.
            var view = this.BindingInflate(Resource.Layout.fr_addresses, null);
            
            var headerLayout = SetActionBar(view);

            var backButton = headerLayout.FindViewById<RelativeLayout>(Resource.Id.fr_profile_backbutton);
            var closeButton = headerLayout.FindViewById<RelativeLayout>(Resource.Id.fr_addresses_closebutton);

            // Neither Click binding takes effect until Apply runs, so both buttons must be bound
            // before that call.
            var set = this.CreateBindingSet<AdditionalAddressView, AdditionalAddressViewModel>();
            set.Bind(backButton).For("Click").To(vm => vm.NavigateBackToDeliveryAddressCommand);
            set.Bind(closeButton).For("Click").To(vm => vm.CloseRegistrationCommand);
            set.Apply();

            // Hide tab bar
            MainView.SetTabHostToInvisible();

            return view;
        }

        /// <summary>
        /// Finds the custom action bar inside the inflated view and sets its title to the
        /// AdditionalAddress string as plain text. It returns the header so OnCreateView can look
        /// up the back and close buttons in it.
        /// </summary>
        private LinearLayout SetActionBar(View view)
        {
            var headerLayout = view.FindViewById<LinearLayout>(Resource.Id.fr_custom_action_bar_layout);
            headerLayout.FindViewById<TextView>(Resource.Id.fr_custom_action_bar_title).Text = Resources.GetString(Resource.String.AdditionalAddress);

            return headerLayout;
        }
    }
}
