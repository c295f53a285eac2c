/*
 * Shows one FAQ answer page. OnCreateView inflates its bound layout, sets one text view's link
 * text from the back-in-WA string, and sets the back-to-FAQ action bar label.
 */
using QUAMELIN.MyParcelLive.Android.Helper;
using QUAMELIN.MyParcelLive.Core.Resources;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments
{
    public class FAQ6View : MvxFragment
    {
        public override global::Android.Views.View OnCreateView(global::Android.Views.LayoutInflater inflater, global::Android.Views.ViewGroup container, global::Android.OS.Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
#pragma warning disable CS0612 // Type or member is obsolete
            // This bound view, inflated with no parent, is returned instead of the result of
            // base.OnCreateView.
            var view = this.BindingInflate(Resource.Layout.FAQ6View, null);
#pragma warning restore CS0612 // Type or member is obsolete

            // Runs on the inflated view, so the id must be part of FAQ6View.
            view.CreateClickableLinks(Resource.Id.txtHyperThisPage, Resources.GetString(Resource.String.FAQ_Missing_BackInWA));
            view.SetFAQActionBarText(Resources.GetString(Resource.String.Menu_BackToFAQ));

            return view;
        }
    }
}
