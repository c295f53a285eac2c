/*
 * Backs the More tab, which shows a fixed version label and offers commands to the FAQ, terms,
 * marketing and cookie consent screens. Each command except the cookie consent one sends an
 * analytics event before navigating. Appearing and disappearing toggle the static
 * MainViewModel.MoreViewVisible flag. Page-view and More-button tracking on appearance run only on
 * iOS.
 */
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.ViewModels.Legal;
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Configuration;
using QUAMELIN.MyParcelLive.Core.Resources;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.MoreTabViewModels
{
    public class MoreViewModel : MvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private string _appVersion;
        private readonly ITealiumManager _tealiumManager;

        public MoreViewModel(IMvxNavigationService navigationService, ITealiumManager tealiumManager)
        {
            _navigationService = navigationService;
            // The version label is a literal set once here; it does not change at runtime unless
            // something assigns AppVersion.
            AppVersion = "Version no: 5.2";
            _tealiumManager = tealiumManager;
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            // The static flag is set true on every appearance and false in ViewDisappeared, so it
            // mirrors whether this screen is currently shown.
            MainViewModel.MoreViewVisible = true;
            // On any other platform neither the page view nor the More-button event is sent from
            // here.
            if(AppConfig.Platform == PlatformOS.iOS)
            {
                if(ProfileDataBroker.ISUserLoggedIn)
                {
                    _tealiumManager.TrackView("More", TeliumTrackViewDictionary.MoreLoggedInUser);
                }
                else
                {
                    _tealiumManager.TrackView("More", TeliumTrackViewDictionary.MoreGuest);
                }

                _tealiumManager.TrackEvent(TealiumEventName.TealiumMoreButtonEvent, TealiumTrackEventDictionary.TealiumMoreButton);
            }
        }

        public override void ViewDisappeared()
        {
            base.ViewDisappeared();
            MainViewModel.MoreViewVisible = false;
        }

        public IMvxAsyncCommand GoToFAQsPageCommand => new MvxAsyncCommand(GoToFaqsPageAsync);
        public IMvxAsyncCommand GoToTCsPageCommand => new MvxAsyncCommand(GoToTCsPageAsync);
        public IMvxAsyncCommand GoToMarketingPageCommand => new MvxAsyncCommand(GoToMarketingPageAsync);
        public IMvxAsyncCommand GoToReviewPolicyCommand => new MvxAsyncCommand(GoToReviewPolicyAsync);

        public string AppVersion
        {
            get => _appVersion;
            set => SetProperty(ref _appVersion, value);
        }

        private Task GoToFaqsPageAsync()
        {
            _tealiumManager.TrackEvent(TealiumEventName.LearnMoreEvent, TealiumTrackEventDictionary.LearnMoreButton);
            return _navigationService.Navigate<FAQViewModel>();
        }

        private Task GoToTCsPageAsync()
        {
            _tealiumManager.TrackEvent(TealiumEventName.ReviewAgreementEvent, TealiumTrackEventDictionary.ReviewAgreementButton);
            return _navigationService.Navigate<QuamelinTermsAndConditionsPageViewModel>();
        }

        private Task GoToMarketingPageAsync()
        {
            _tealiumManager.TrackEvent(TealiumEventName.OffersAndDiscountsEvent, TealiumTrackEventDictionary.OffersAndDiscountsButton);
            return _navigationService.Navigate<MarketingViewModel>();
        }

        /// <summary>
        /// This is the only navigation here that sends no analytics event before opening its
        /// screen.
        /// </summary>
        private Task GoToReviewPolicyAsync()
        {
            return _navigationService.Navigate<CookieConsentViewModel>();
        }
    }
}
