/*
 * Shows the registration start screen. OnCreateView inflates the layout with binding and titles
 * the toolbar with the registration header. It keeps the toolbar's LinkLayout as the close control
 * and calls MainView.SetTabHostToInvisible. SetBindings then binds the close control's Click to
 * CloseRegistrationCommand on the RegistrationViewModel and applies the binding.
 */
using System;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.ProfileTabViews
{
    public class RegistrationView : MvxFragment<RegistrationViewModel>
    {
        /// <summary>
        /// Set in OnCreateView from the toolbar and read by SetBindings. It must be assigned before
        /// SetBindings runs.
        /// </summary>
        RelativeLayout _closeLayout;
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.layout_registration, null);
            var actionBar = SetActionBar(view);
            _closeLayout = actionBar.FindViewById<RelativeLayout>(Resource.Id.LinkLayout);
            MainView.SetTabHostToInvisible();
            // SetBindings binds the field assigned above, so it has to run after SetActionBar and
            // after the LinkLayout lookup.
            SetBindings(view);
            return view;
        }

        LinearLayout SetActionBar(View view)
        {
            var toolbar = view.FindViewById<LinearLayout>(Resource.Id.Toolbar);
            var textview = toolbar.FindViewById<TextView>(Resource.Id.PageTitle);
            textview.Text = Resources.GetString(Resource.String.registration_pageHeader);
            return toolbar;
        }

        void SetBindings(View view)
        {
            var bindingSet = this.CreateBindingSet<RegistrationView, RegistrationViewModel>();
            // A tap on the toolbar link layout runs CloseRegistrationCommand once Apply has been
            // called.
            bindingSet.Bind(_closeLayout).For("Click").To(vm => vm.CloseRegistrationCommand);
            bindingSet.Apply();
        }
    }
}
