/*
 * Backs the offers-and-discounts screen. It tracks a page view on appearance, with the logged-in
 * or guest dictionary chosen by the login flag. It exposes the analytics consent string for the
 * view. It offers two methods that the view calls to record taps on the rewards and marketplace
 * links.
 */
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Resources;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.MoreTabViewModels
{
    public class MarketingViewModel : MvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly ITealiumManager _tealiumManager;
        /// <summary>
        /// Read from the analytics manager on every access, so the view always sees the current
        /// consent string.
        /// </summary>
        public string TealiumConsent => _tealiumManager.GetConsentString();

        public MarketingViewModel(IMvxNavigationService navigationService, ITealiumManager tealiumManager)
        {
            _navigationService = navigationService;
            _tealiumManager = tealiumManager;
        }
        public override void ViewAppeared() {
            base.ViewAppeared();
            if(ProfileDataBroker.ISUserLoggedIn)
            {
                _tealiumManager.TrackView("OffersAndDiscounts", TeliumTrackViewDictionary.OffersAndDiscountsLoggedInUser);
            }
            else
            {
                _tealiumManager.TrackView("OffersAndDiscounts", TeliumTrackViewDictionary.OffersAndDiscountsGuest);
            }
        }

        /// <summary>
        /// Closes this screen rather than navigating to MoreViewModel.
        /// </summary>
        public IMvxAsyncCommand NavigateBackToMoreCommand => new MvxAsyncCommand(() => _navigationService.Close(this));

        /// <summary>
        /// These two methods are plain methods, not commands, so the view must call them itself
        /// alongside opening the matching link.
        /// </summary>
        public void RecordTealiumEventForReward()
        {
            _tealiumManager.TrackEvent(TealiumEventName.OffersAndDiscountsJoinRewards4UEvent, TealiumTrackEventDictionary.OffersAndDiscountsJoinRewards4ULink);
        }

        public void RecordTealiumEventForMarketPlace()
        {
            _tealiumManager.TrackEvent(TealiumEventName.OffersAndDiscountsMarketplaceSellersEvent, TealiumTrackEventDictionary.OffersAndDiscountsMarketplaceSellersLink);
        }
    }
}
