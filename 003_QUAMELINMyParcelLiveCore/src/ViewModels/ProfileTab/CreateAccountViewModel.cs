/*
 * Entry screen for account creation. On iOS, when the view appears, it records a view and a
 * profile-button event with the analytics manager. Its only command navigates to
 * RegistrationViewModel and then records a register event.
 */
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Configuration;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab
{
    public class CreateAccountViewModel : MvxViewModel
    {
        private readonly IUserService _userService;
        private readonly IMvxNavigationService _navigationService;
        private readonly IDialogService _dialogService;
        private readonly IMvxMainThreadAsyncDispatcher _dispatcher;
        private readonly ITealiumManager _tealiumManager;
        private bool _isLoading;

        public CreateAccountViewModel(
            IUserService userService,
            IMvxNavigationService navigationService,
            IDialogService dialogService,
            IMvxMainThreadAsyncDispatcher dispatcher,
            ITealiumManager tealiumManager)
        {
            _userService = userService;
            _navigationService = navigationService;
            _dialogService = dialogService;
            _dispatcher = dispatcher;
            _tealiumManager = tealiumManager;
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            // Tracking here is limited to iOS, so on other platforms this screen records nothing
            // when it appears.
            if (AppConfig.Platform == PlatformOS.iOS)
            {
                _tealiumManager.TrackView("RegisterProfile", TeliumTrackViewDictionary.RegisterProfile);
                _tealiumManager.TrackEvent(TealiumEventName.TealiumProfileButtonEvent, TealiumTrackEventDictionary.TealiumProfileButton);
            }
        }

        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        /// <summary>
        /// The getter builds a new command object on every read.
        /// </summary>
        public IMvxAsyncCommand NavigateToRegisterCommand =>
            new MvxAsyncCommand(NavigateToRegisterAsync);

        private async Task NavigateToRegisterAsync()
        {
            // The event is recorded only after the navigation task completes, so if Navigate
            // throws, no register event is tracked.
            await _navigationService.Navigate<RegistrationViewModel>().ConfigureAwait(true);
            _tealiumManager.TrackEvent(TealiumEventName.ProfileRegisterEvent, TealiumTrackEventDictionary.ProfileRegisterButton);
        }
    }
}
