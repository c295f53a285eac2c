/*
 * Builds the offers page from fr_marketing. The toolbar title comes from a string resource, and
 * the toolbar's back button is bound to the view model's command. The two link texts are wired to
 * click handlers in code rather than through bindings. Both handlers share OpenInBrowser, which
 * builds the query string and passes the finished URI to the system through a view intent.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using QUAMELIN.MyParcelLive.Android.Views.Components;
using QUAMELIN.MyParcelLive.Core.Constants;
using QUAMELIN.MyParcelLive.Core.ViewModels.MoreTabViewModels;

namespace QUAMELIN.MyParcelLive.Android.Views.Fragments
{
    /// <summary>
    /// Offers and discounts page. Each link records its event through the view model, then opens
    /// its page in the browser with the consent string, as the quote link on the Send tab does.
    /// </summary>
    public class MarketingView : MvxFragment<MarketingViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.fr_marketing, null);

            var toolbar = view.FindViewById<LinearLayout>(Resource.Id.Toolbar);
            // The toolbar is included by several pages under the same id, so each page sets its
            // own title here.
            toolbar.FindViewById<TextView>(Resource.Id.PageTitle).Text = Resources.GetString(Resource.String.offers_and_discounts);
            var backButton = toolbar.FindViewById<RelativeLayout>(Resource.Id.BackButton);

            // Plain event subscriptions: the view model is called only when a link is tapped, not
            // when the page is built.
            view.FindViewById<TextView>(Resource.Id.marketing_rewards_link).Click += OnRewardsLinkClick;
            view.FindViewById<TextView>(Resource.Id.marketing_marketplace_link).Click += OnMarketplaceLinkClick;

            var set = this.CreateBindingSet<MarketingView, MarketingViewModel>();
            set.Bind(backButton).For("Click").To(vm => vm.NavigateBackToMoreCommand);
            set.Apply();

            return view;
        }

        private void OnRewardsLinkClick(object sender, EventArgs e)
        {
            // The event is recorded before the browser activity starts, while this page is still
            // in front.
            ViewModel.RecordTealiumEventForReward();
            OpenInBrowser(ApiUrlConstants.Rewards4UUrl);
        }

        private void OnMarketplaceLinkClick(object sender, EventArgs e)
        {
            ViewModel.RecordTealiumEventForMarketPlace();
            OpenInBrowser(ApiUrlConstants.FlatRatesUrl);
        }

        private void OpenInBrowser(string url)
        {
            // For a url U and consent C this gives U?consent=C. With an Adobe ID A it becomes
            // U?consent=C&A, with A appended as it stands and no key before it.
            var browserUri = url + "?consent=" + ViewModel.TealiumConsent;

            if (!string.IsNullOrEmpty(AdobeManager.AdobeID))
            {
                browserUri += "&" + AdobeManager.AdobeID;
            }

            // A view intent lets the system choose the app that handles the URI.
            StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(browserUri)));
        }
    }
}
