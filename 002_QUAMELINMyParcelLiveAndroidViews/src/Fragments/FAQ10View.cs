/*
 * Shows one FAQ answer page. OnCreateView inflates its bound layout, sets two text views from
 * string resources as links, and puts the back-to-FAQ label in the action bar.
 */
using QUAMELIN.MyParcelLive.Android.Helper;
using QUAMELIN.MyParcelLive.Core.Resources;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments
{
    public class FAQ10View : MvxFragment
    {
        public override global::Android.Views.View OnCreateView(global::Android.Views.LayoutInflater inflater, global::Android.Views.ViewGroup container, global::Android.OS.Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
#pragma warning disable CS0612 // Type or member is obsolete
            // The view from base.OnCreateView is discarded; this bound view, inflated with no
            // parent, is the one returned.
            var view = this.BindingInflate(Resource.Layout.FAQ10View, null);
#pragma warning restore CS0612 // Type or member is obsolete
            // Links are applied to the view just inflated, so the ids must belong to the FAQ10View
            // layout.
            view.CreateClickableLinks(Resource.Id.txtPayFeesHere, Resources.GetString(Resource.String.FAQ_CannotTrack_PayFeesHere));
            view.CreateClickableLinks(Resource.Id.txtReceiverEmailTxt, Resources.GetString(Resource.String.FAQ_CannotTrack_ReceiverEmailTxt));

            view.SetFAQActionBarText(Resources.GetString(Resource.String.Menu_BackToFAQ));

            return view;
        }
    }
}
