/*
 * Manages a modal screen that takes a tracking number as its navigation parameter and hands it to
 * IRMTrackingService in Prepare. It offers store-download, web-redirect and close commands, each
 * of the first two logging an analytics event. While visible, it registers itself as
 * RMTrackingDataBroker.RMDownloaderFlow, which is cleared on ViewDisappeared, and it resets
 * WillDismissViewModel on each appearance. Only DismissViewCommand sets that flag before closing.
 * When the app returns to the foreground and the service reports the other app installed, a
 * RefreshRMFlow message is published.
 */
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Helpers;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.TrackTab
{
    public class TrackSelveTorViewModel : MvxViewModel<string>
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly ITealiumManager _tealiumManager;
        private IRMTrackingService _rmTrackingService;
        private IMvxMessenger _messenger;

        public TrackSelveTorViewModel(IMvxNavigationService navigationService, IRMTrackingService rmTrackingService, IMvxMessenger messenger, ITealiumManager tealiumManager)
        {
            _navigationService = navigationService;
            _rmTrackingService = rmTrackingService;
            _messenger = messenger;
            _tealiumManager = tealiumManager;
        }

        public IMvxAsyncCommand DismissViewCommand => new MvxAsyncCommand(DismissModalScreenAsync);

        public IMvxCommand DownloadRMCommand => new MvxCommand(DownloadRMApp);

        public IMvxCommand RedirectToRMWebCommand => new MvxCommand(RedirectToWeb);

        /// <summary>
        /// Closes without setting WillDismissViewModel, unlike DismissViewCommand.
        /// </summary>
        public IMvxAsyncCommand CloseViewModelCommand => new MvxAsyncCommand(NavigateToBack);

        public IMvxCommand AppEnteredForegroundCommand => new MvxCommand(AppEnteredForeground);

        /// <summary>
        /// Computed on every read and raises no change notification. It is true unless
        /// DismissViewCommand has run since the last ViewAppearing.
        /// </summary>
        public bool ShouldCloseViewModel => !RMTrackingDataBroker.WillDismissViewModel;

        public override void Prepare(string parameter)
        {
            // Prepare runs before the view appears, so the tracking number is on the service
            // before any redirect command can run.
            _rmTrackingService.TrackingNumber = parameter;
        }

        public override void ViewAppearing()
        {
            base.ViewAppearing();
            // Reset on each appearance so a dismissal flag from an earlier showing does not carry
            // over.
            RMTrackingDataBroker.WillDismissViewModel = false;
            RMTrackingDataBroker.RMDownloaderFlow = this;
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            if (ProfileDataBroker.ISUserLoggedIn)
            {
                _tealiumManager.TrackView("SwitchToSelveTor", TeliumTrackViewDictionary.SwitchToSelveTorLoggedInUser);
            }
            else
            {
                _tealiumManager.TrackView("SwitchToSelveTor", TeliumTrackViewDictionary.SwitchToSelveTorGuest);
            }
        }

        public override void ViewDisappeared()
        {
            base.ViewDisappeared();
            RMTrackingDataBroker.RMDownloaderFlow = null;
        }

        private Task DismissModalScreenAsync()
        {
            RMTrackingDataBroker.WillDismissViewModel = true;
            return NavigateToBack();
        }

        private void AppEnteredForeground()
        {
            // Nothing is published while the app is still not installed, so the screen stays as it
            // is.
            if (_rmTrackingService.IsRMAppInstalled())
            {
                _messenger.Publish(new RefreshRMFlow(this, true));
            }
        }

        private Task NavigateToBack()
        {
            return _navigationService.Close(this);
        }

        private void DownloadRMApp()
        {
            _rmTrackingService.RedirectToStore();
            _tealiumManager.TrackEvent(TealiumEventName.DownloadRMAppEvent, TealiumTrackEventDictionary.DownloadRMAppButton);
        }

        private void RedirectToWeb()
        {
            _rmTrackingService.RedirectToWeb();
            _tealiumManager.TrackEvent(TealiumEventName.GoToRMComEvent, TealiumTrackEventDictionary.GoToRMComLink);
        }
    }
}
