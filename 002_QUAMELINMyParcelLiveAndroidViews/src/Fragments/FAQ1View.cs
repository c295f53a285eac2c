/*
 * Shows the first FAQ answer page: OnCreateView inflates its bound layout and sets the action
 * bar's back-to-FAQ label, adding no links.
 */
using QUAMELIN.MyParcelLive.Android.Helper;
using QUAMELIN.MyParcelLive.Core.Resources;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments
{
    public class FAQ1View : MvxFragment
    {
        public override global::Android.Views.View OnCreateView(global::Android.Views.LayoutInflater inflater, global::Android.Views.ViewGroup container, global::Android.OS.Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
#pragma warning disable CS0612 // Type or member is obsolete
            // The result of base.OnCreateView is ignored; this unparented bound view is returned
            // instead.
            var view = this.BindingInflate(Resource.Layout.FAQ1View, null);
#pragma warning restore CS0612 // Type or member is obsolete

             view.SetFAQActionBarText(Resources.GetString(Resource.String.Menu_BackToFAQ));

             return view;
        }
    }
}
