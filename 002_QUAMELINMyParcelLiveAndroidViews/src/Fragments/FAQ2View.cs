/*
 * Shows one FAQ answer page. The bound layout is inflated, one text view gets its link text from
 * the right-PIN string, and the action bar gets the back-to-FAQ label.
 */
using QUAMELIN.MyParcelLive.Android.Helper;
using QUAMELIN.MyParcelLive.Core.Resources;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments
{
    public class FAQ2View : MvxFragment
    {
        public override global::Android.Views.View OnCreateView(global::Android.Views.LayoutInflater inflater, global::Android.Views.ViewGroup container, global::Android.OS.Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
        #pragma warning disable CS0612 // Type or member is obsolete
            // This inflated view replaces the one from base.OnCreateView and is returned to the
            // fragment.
            var view = this.BindingInflate(Resource.Layout.FAQ2View, null);
#pragma warning restore CS0612 // Type or member is obsolete

            // Set after inflation, on the inflated view, so the id must exist in FAQ2View.
            view.CreateClickableLinks(Resource.Id.txtHyperRightPin, Resources.GetString(Resource.String.FAQ_Check_RightPin));
            view.SetFAQActionBarText(Resources.GetString(Resource.String.Menu_BackToFAQ));

            return view;
        }
    }
}
