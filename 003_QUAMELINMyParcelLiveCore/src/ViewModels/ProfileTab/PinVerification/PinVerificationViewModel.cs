/*
 * Specialises the PIN check for registration. A plain success logs the user in and opens the
 * postcode search. A returned profile first restores that existing account, then goes to the
 * profile tab. Closing leaves the registration flow, and the screen view and close tap are both
 * tracked.
 */
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Helpers;
using QUAMELIN.MyParcelLive.Core.Resources;
using MvvmCross.Base;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using System;
using System.Threading.Tasks;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.PinVerification
{
    public class PinVerificationViewModel : BasePinVerificationViewModel
    {
        /// <summary>
        /// Used only to pass to the tab-bar refresh after an account is recovered.
        /// </summary>
        private readonly IMvxMessenger _messenger;

        public PinVerificationViewModel(IMvxNavigationService navigationService,
            IUserService userService,
            IApplicationService applicationService,
            IProfileService profileService,
            IMvxMessenger messenger,
            IDialogService dialogService,
            IMvxMainThreadAsyncDispatcher dispatcher,
            ITealiumManager tealiumManager) :
            base(navigationService,
                userService,
                applicationService,
                profileService,
                dialogService,
                dispatcher,
                tealiumManager)
        {
            _messenger = messenger;
        }

        public override string PageTitle => Strings.Registration;

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            TealManager.TrackView("VerfiyYourPin", TeliumTrackViewDictionary.VerfiyYourPin);
        }

        protected override Task ClosePageAsync()
        {
            TealManager.TrackEvent(TealiumEventName.ButtonCloseEvent, TealiumTrackEventDictionary.CloseButton);
            return NavigationService.CloseRegistrationAsync();
        }

        protected override async Task NavigateToNextPageAsync()
        {
            try
            {
                // LoginUser is synchronous. If it throws, the dialog is shown and the user stays
                // on this page, because navigation comes after the try.
                ApplicationService.LoginUser();
            }
            catch (Exception)
            {
                await DialogService.ShowUnexpectedErrorAsync(Dispatcher).ConfigureAwait(true);
                return;
            }

            await NavigationService.Navigate<SearchPostcodeViewModel>().ConfigureAwait(true);
        }

        protected override async Task RecoverAccountAsync(UserProfileResponseDto profileData)
        {
            try
            {
                // Recovery, storing the e-mail and logging in run as one block. A failure in any
                // of them clears the spinner, shows the error, and skips the popup flag and the
                // navigation.
                IsLoading = true;

                await ProfileService.RecoverAccountAsync(profileData).ConfigureAwait(false);

                // The e-mail is null when the profile carries no user details.
                ProfileDataBroker.UserEmail = profileData.UserDetails?.Email;
                ApplicationService.LoginUser();

                IsLoading = false;
            }
            catch (Exception)
            {
                IsLoading = false;
                await DialogService.ShowUnexpectedErrorAsync(Dispatcher).ConfigureAwait(true);
                return;
            }

            // A static flag, set before the refresh and navigation so it is already in place when
            // they run. It is not set when recovery fails.
            MainViewModel.ShouldDisplayAccountRecoveryPopup = true;
            await NavigationService.RefreshTabBarAndNavigateToProfileAsync(_messenger, this).ConfigureAwait(true);
        }
    }
}
