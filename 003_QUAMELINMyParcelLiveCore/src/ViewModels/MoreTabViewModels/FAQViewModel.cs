/*
 * Drives the FAQ list screen, which has twelve commands that each open one FAQ page and one
 * command that returns to the More screen. Each page command first sends an analytics event and
 * then navigates. The event is named "Frequently_Asked_Questions" and carries the localized
 * subheader of the page's section under "actionTrigger". Page views are tracked on appearance with
 * either the logged-in or the guest dictionary, depending on the current login flag.
 */
using QUAMELIN.MyParcelLive.Core.Resources;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System.Threading.Tasks;
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.MoreTabViewModels
{
    public class FAQViewModel : MvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly ITealiumManager _tealiumManager;

        /// <summary>
        /// Every FAQ tap is sent under this single event name, so the value under FaqKey is what
        /// tells the taps apart.
        /// </summary>
        private const string FaqEventName = "Frequently_Asked_Questions";
        private const string FaqKey = "actionTrigger";

        public FAQViewModel(IMvxNavigationService navigationService, ITealiumManager tealiumManager)
        {
            _navigationService = navigationService;
            _tealiumManager = tealiumManager;
        }
        public override void ViewAppeared()
        {
            base.ViewAppeared();
            if(ProfileDataBroker.ISUserLoggedIn)
            {
                _tealiumManager.TrackView("FAQs", TeliumTrackViewDictionary.FAQsLoggedInUser);
            }
            else
            {
                _tealiumManager.TrackView("FAQs", TeliumTrackViewDictionary.FAQsGuest);
            }

        }

        /// <summary>
        /// Like the other command properties, each of these builds a new command on every read.
        /// </summary>
        public IMvxAsyncCommand NavigateBackToMoreCommand => new MvxAsyncCommand(NavigateBackToMoreAsync);
        public IMvxAsyncCommand NavigateToFAQ1Command => new MvxAsyncCommand(NavigateToFaq1Async);
        public IMvxAsyncCommand NavigateToFAQ2Command => new MvxAsyncCommand(NavigateToFaq2Async);
        public IMvxAsyncCommand NavigateToFAQ3Command => new MvxAsyncCommand(NavigateToFaq3Async);
        public IMvxAsyncCommand NavigateToFAQ4Command => new MvxAsyncCommand(NavigateToFaq4Async);
        public IMvxAsyncCommand NavigateToFAQ5Command => new MvxAsyncCommand(NavigateToFaq5Async);
        public IMvxAsyncCommand NavigateToFAQ6Command => new MvxAsyncCommand(NavigateToFaq6Async);
        public IMvxAsyncCommand NavigateToFAQ7Command => new MvxAsyncCommand(NavigateToFaq7Async);
        public IMvxAsyncCommand NavigateToFAQ8Command => new MvxAsyncCommand(NavigateToFaq8Async);
        public IMvxAsyncCommand NavigateToFAQ9Command => new MvxAsyncCommand(NavigateToFaq9Async);
        public IMvxAsyncCommand NavigateToFAQ10Command => new MvxAsyncCommand(NavigateToFaq10Async);
        public IMvxAsyncCommand NavigateToFAQ11Command => new MvxAsyncCommand(NavigateToFaq11Async);
        public IMvxAsyncCommand NavigateToFAQ12Command => new MvxAsyncCommand(NavigateToFaq12Async);

        /// <summary>
        /// Takes the dictionary from TealiumTrackEventDictionary.FaqDictionary, sets its
        /// actionTrigger entry to the section subheader, tracks the event, and then navigates.
        /// Tracking runs synchronously, so it happens before navigation starts.
        /// </summary>
        private Task NavigateToFaq1Async()
        {
            var faq = TealiumTrackEventDictionary.FaqDictionary;
            faq[FaqKey] = Strings.FAQSubHeader1;
            _tealiumManager.TrackEvent(FaqEventName, faq);
            return _navigationService.Navigate<FAQ1ViewModel>();
        }

        /// <summary>
        /// Goes back by navigating to MoreViewModel instead of closing this screen.
        /// </summary>
        private Task NavigateBackToMoreAsync()
        {
            return _navigationService.Navigate<MoreViewModel>();
        }

        /// <summary>
        /// The subheader sent is the section's label, not the page number: here page 2 sends
        /// FAQSubHeader4, the same label page 9 sends.
        /// </summary>
        private Task NavigateToFaq2Async()
        {
            var faq = TealiumTrackEventDictionary.FaqDictionary;
            faq[FaqKey] = Strings.FAQSubHeader4;
            _tealiumManager.TrackEvent(FaqEventName, faq);
            return _navigationService.Navigate<FAQ2ViewModel>();
        }

        /// <summary>
        /// Page 3 sends FAQSubHeader6, the same label as page 6.
        /// </summary>
        private Task NavigateToFaq3Async()
        {
            var faq = TealiumTrackEventDictionary.FaqDictionary;
            faq[FaqKey] = Strings.FAQSubHeader6;
            _tealiumManager.TrackEvent(FaqEventName, faq);
            return _navigationService.Navigate<FAQ3ViewModel>();
        }

        private Task NavigateToFaq4Async()
        {
            var faq = TealiumTrackEventDictionary.FaqDictionary;
            faq[FaqKey] = Strings.FAQSubHeader3;
            _tealiumManager.TrackEvent(FaqEventName, faq);
            return _navigationService.Navigate<FAQ4ViewModel>();
        }

        /// <summary>
        /// Page 5 sends FAQSubHeader2, and no other page sends that label.
        /// </summary>
        private Task NavigateToFaq5Async()
        {
            var faq = TealiumTrackEventDictionary.FaqDictionary;
            faq[FaqKey] = Strings.FAQSubHeader2;
            _tealiumManager.TrackEvent(FaqEventName, faq);
            return _navigationService.Navigate<FAQ5ViewModel>();
        }
        private Task NavigateToFaq6Async()
        {
            var faq = TealiumTrackEventDictionary.FaqDictionary;
            faq[FaqKey] = Strings.FAQSubHeader6;
            _tealiumManager.TrackEvent(FaqEventName, faq);
            return _navigationService.Navigate<FAQ6ViewModel>();
        }
        /// <summary>
        /// Pages 7 and 8 both send FAQSubHeader5.
        /// </summary>
        private Task NavigateToFaq7Async()
        {
            var faq = TealiumTrackEventDictionary.FaqDictionary;
            faq[FaqKey] = Strings.FAQSubHeader5;
            _tealiumManager.TrackEvent(FaqEventName, faq);
            return _navigationService.Navigate<FAQ7ViewModel>();
        }
        private Task NavigateToFaq8Async()
        {
            var faq = TealiumTrackEventDictionary.FaqDictionary;
            faq[FaqKey] = Strings.FAQSubHeader5;
            _tealiumManager.TrackEvent(FaqEventName, faq);
            return _navigationService.Navigate<FAQ8ViewModel>();
        }
        private Task NavigateToFaq9Async()
        {
            var faq = TealiumTrackEventDictionary.FaqDictionary;
            faq[FaqKey] = Strings.FAQSubHeader4;
            _tealiumManager.TrackEvent(FaqEventName, faq);
            return _navigationService.Navigate<FAQ9ViewModel>();
        }
        /// <summary>
        /// Pages 10, 11 and 12 all send FAQSubHeader7, so their events carry identical data.
        /// </summary>
        private Task NavigateToFaq10Async()
        {
            var faq = TealiumTrackEventDictionary.FaqDictionary;
            faq[FaqKey] = Strings.FAQSubHeader7;
            _tealiumManager.TrackEvent(FaqEventName, faq);
            return _navigationService.Navigate<FAQ10ViewModel>();
        }
        private Task NavigateToFaq11Async()
        {
            var faq = TealiumTrackEventDictionary.FaqDictionary;
            faq[FaqKey] = Strings.FAQSubHeader7;
            _tealiumManager.TrackEvent(FaqEventName, faq);
            return _navigationService.Navigate<FAQ11ViewModel>();
        }
        private Task NavigateToFaq12Async()
        {
            var faq = TealiumTrackEventDictionary.FaqDictionary;
            faq[FaqKey] = Strings.FAQSubHeader7;
            _tealiumManager.TrackEvent(FaqEventName, faq);
            return _navigationService.Navigate<FAQ12ViewModel>();
        }
    }
}
