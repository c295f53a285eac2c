/*
 * Shows the create-account screen. OnCreateView inflates fr_createaccount through BindingInflate
 * and applies a binding set that declares no bindings in code, so any binding comes from what
 * BindingInflate finds in the layout. It then makes the tab bar visible.
 */
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Plugin.Messenger;
using QUAMELIN.MyParcelLive.Android.CustomControls.Windows;
using QUAMELIN.MyParcelLive.Android.Views.Components;
using QUAMELIN.MyParcelLive.Android.Views.Messenger;
using QUAMELIN.MyParcelLive.Core.Resources;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments.ProfileTabViews
{
    public class CreateAccountView : MvxFragment<CreateAccountViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.fr_createaccount, null);

            var set = this.CreateBindingSet<CreateAccountView, CreateAccountViewModel>();
            set.Apply();

            // Unlike the edit screens in this profile tab, this screen keeps the tab bar shown.
            MainView.SetTabHostToVisible();

            return view;
        }
    }
}
