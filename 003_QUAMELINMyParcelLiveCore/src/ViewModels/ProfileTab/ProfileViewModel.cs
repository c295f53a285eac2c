/*
 * Drives the profile tab: two selectable sections, account details and delivery information, plus
 * commands that open each edit screen or delete the account. Each time the view is appearing it
 * reloads the profile, with a flag that blocks overlapping loads. It then fills AccountDetails and
 * DeliveryInformation and may show a one-time confirmation or recovery popup, driven by static
 * flags on MainViewModel. Most commands record an analytics event before navigating.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Exceptions;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Configuration;
using QUAMELIN.MyParcelLive.Core.Helpers;
using QUAMELIN.MyParcelLive.Core.Resources;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.DeliveryAddress;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.SafePlaceViewModels;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.NeighbourViewModels;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.PreferredPostOfficeViewModels;
namespace QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab
{
    public class ProfileViewModel : MvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly IProfileService _profileService;
        private readonly IUserService _userService;
        private readonly IMvxMessenger _messenger;
        private readonly IDialogService _dialogService;
        private readonly IMvxMainThreadAsyncDispatcher _dispatcher;
        private readonly ITealiumManager _tealiumManager;

        private bool _isDeliveryInformationSelected;
        /// <summary>
        /// Bound profile data, replaced only by a successful load with non-null UserDetails.
        /// </summary>
        private UserDetailsDto _accountDetails;
        /// <summary>
        /// Replaced only when a loaded response carries non-null delivery information.
        /// </summary>
        private DeliveryInformation _deliveryInformation;
        private bool _isLoading;
        /// <summary>
        /// Starts true, so the account details section is selected before any command runs.
        /// </summary>
        private bool _isAccountDetailsSelected = true;
        /// <summary>
        /// Set for the whole profile load and reset in finally, so it is false again after success
        /// or failure.
        /// </summary>
        private bool _isProfileLoading;

        public ProfileViewModel(IMvxNavigationService navigationService,
            IProfileService profileService,
            IUserService userService,
            IMvxMessenger messenger,
            IDialogService dialogService,
            IMvxMainThreadAsyncDispatcher dispatcher,
            ITealiumManager tealiumManager
            )
        {
            _navigationService = navigationService;
            _profileService = profileService;
            _userService = userService;
            _dialogService = dialogService;
            _dispatcher = dispatcher;

            _messenger = messenger;
            _tealiumManager = tealiumManager;
        }

        public override async void ViewAppearing()
        {
            base.ViewAppearing();

            // On iOS the profile button event and the screen view are recorded on every
            // appearance; other platforms record nothing here.
            if (AppConfig.Platform == PlatformOS.iOS)
            {
                _tealiumManager.TrackEvent(TealiumEventName.TealiumProfileButtonEvent, TealiumTrackEventDictionary.TealiumProfileButton);
                _tealiumManager.TrackView("Profile", TeliumTrackViewDictionary.Profile);
            }

            // The view and its base both call this on resume. A call that comes while the profile
            // is still loading is left out, so two loads never store the profile at the same time.
            if (_isProfileLoading)
            {
                return;
            }

            // Must be set before the first await; if set later, a call arriving while the request
            // is pending would pass the check.
            _isProfileLoading = true;
            UserProfileResponseDto accountDetails;
            try
            {
                // The screen fills in once both profile requests finish.
                accountDetails = await _profileService.GetUserInfoAsync().ConfigureAwait(true);
                var userDetails = accountDetails.UserDetails;

                if (userDetails != null)
                {
                    // When the email is validated, the details from the profile response are used;
                    // otherwise a fresh copy is fetched from the server. When UserDetails is null,
                    // AccountDetails keeps its previous value.
                    AccountDetails = userDetails.IsEmailValidated
                    ? userDetails
                    : await _userService.GetUserDetailsFromServerAsync().ConfigureAwait(true);
                }
            }
            catch (UnauthorisedException unauthorisedException)
            {
                // Both catches return, so delivery information and the popups are skipped after a
                // failure, while the finally block still clears the loading flag.
                _dialogService.ShowUnauthorisedErrorAsync(_dispatcher, unauthorisedException.Message).ConfigureAwait(true);
                return;
            }
            catch (Exception)
            {
                _dialogService.ShowUnexpectedErrorAsync(_dispatcher).ConfigureAwait(true);
                return;
            }
            finally
            {
                _isProfileLoading = false;
            }

            // accountDetails is always assigned here, because every failure path above returns. A
            // null DeliveryInformation leaves the previously shown value in place.
            if (accountDetails.DeliveryInformation != null)
            {
                DeliveryInformation = accountDetails.DeliveryInformation;
            }

            // Each flag is cleared before its popup is shown, so the popup appears once.
            // Confirmation is checked first: if both flags are set, only the confirmation shows
            // now, and the recovery popup waits for the next time the view appears.
            if (MainViewModel.ShouldDisplayAccountConfirmationPopup)
            {
                MainViewModel.ShouldDisplayAccountConfirmationPopup = false;
                _dialogService.ShowAsync(Strings.Registration_modal_title, Strings.Registration_modal_content,
                    Strings.Registration_modal_ok, default(string), false);
            }
            else if (MainViewModel.ShouldDisplayAccountRecoveryPopup)
            {
                MainViewModel.ShouldDisplayAccountRecoveryPopup = false;
                _dialogService.ShowAsync(Strings.AccountRecovery_Title, Strings.AccountRecovery_Content,
                    Strings.Registration_modal_ok, default(string), false);
            }
        }

        /// <summary>
        /// Each command property returns a new command instance on every get.
        /// </summary>
        public IMvxCommand GoToAccountDetailsCommand => new MvxCommand(GoToAccountDetails);
        public IMvxCommand GoToDeliveryInformationCommand => new MvxCommand(GoToDeliveryInformation);
        public IMvxAsyncCommand GoToEditFirstNameCommand => new MvxAsyncCommand(GoToEditFirstNameAsync);
        public IMvxAsyncCommand GoToEditLastNameCommand => new MvxAsyncCommand(GoToEditLastNameAsync);
        public IMvxAsyncCommand GoToEditEmailCommand => new MvxAsyncCommand(GoToEditEmailAsync);
        public IMvxAsyncCommand GoToEditPhoneNumberCommand => new MvxAsyncCommand(GoToEditPhoneNumberAsync);
        public IMvxAsyncCommand DeleteAccountCommand => new MvxAsyncCommand(DeleteAccountAsync);
        public IMvxAsyncCommand GoToEditAddressCommand => new MvxAsyncCommand(GoToEditAddressAsync);
        public IMvxAsyncCommand GoToEditSafePlaceCommand => new MvxAsyncCommand(GoToEditSafePlaceAsync);
        public IMvxAsyncCommand GoToEditNeighbourCommand => new MvxAsyncCommand(GoToEditNeighbourAsync);
        public IMvxAsyncCommand GoToEditPreferredPostOfficeCommand => new MvxAsyncCommand(GoToEditPreferredPostOfficeAsync);
        public IMvxAsyncCommand GoToAccessibilityCommand => new MvxAsyncCommand(GoToAccessibilityAsync);
        public UserDetailsDto AccountDetails
        {
            get => _accountDetails;
            set => SetProperty(ref _accountDetails, value);
        }

        public DeliveryInformation DeliveryInformation
        {
            get => _deliveryInformation;
            set => SetProperty(ref _deliveryInformation, value);
        }

        public bool IsAccountDetailsSelected
        {
            get => _isAccountDetailsSelected;
            set => SetProperty(ref _isAccountDetailsSelected, value);
        }

        public bool IsDeliveryInformationSelected
        {
            get => _isDeliveryInformationSelected;
            set => SetProperty(ref _isDeliveryInformationSelected, value);
        }

        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        private void GoToAccountDetails()
        {
            // These two commands always set the section flags to opposite values, leaving one
            // section selected.
            IsAccountDetailsSelected = true;
            IsDeliveryInformationSelected = false;
        }

        private void GoToDeliveryInformation()
        {
            IsAccountDetailsSelected = false;
            IsDeliveryInformationSelected = true;
        }

        /// <summary>
        /// Each edit command tracks its own button event, then opens the matching edit screen and
        /// hands back the task from Navigate.
        /// </summary>
        private Task GoToEditFirstNameAsync()
        {
            _tealiumManager.TrackEvent(TealiumEventName.ProfileFirstNameEvent, TealiumTrackEventDictionary.ProfileFirstNameButton);
            return _navigationService.Navigate<EditFirstNameViewModel>();
        }

        private Task GoToEditLastNameAsync()
        {
            _tealiumManager.TrackEvent(TealiumEventName.ProfileLastNameEvent, TealiumTrackEventDictionary.ProfileLastNameButton);
            return _navigationService.Navigate<EditLastNameViewModel>();
        }

        private Task GoToEditEmailAsync()
        {
            _tealiumManager.TrackEvent(TealiumEventName.ProfileEmailEvent, TealiumTrackEventDictionary.ProfileEmailButton);
            return _navigationService.Navigate<EditEmailViewModel>();
        }

        private Task GoToEditPhoneNumberAsync()
        {
            _tealiumManager.TrackEvent(TealiumEventName.ProfilePhoneNumberEvent, TealiumTrackEventDictionary.ProfilePhoneNumberButton);
            // EditPhoneNumberViewModel loads the number itself in Initialize rather than taking it
            // from AccountDetails.
            return _navigationService.Navigate<EditPhoneNumberViewModel>();
        }

        /// <summary>
        /// Asks for confirmation first; only an answer equal to true deletes, and any other answer
        /// records a cancel event. After a successful delete the tab bar is refreshed and the
        /// profile shown again. If the delete throws, an error dialog is shown and the refresh is
        /// skipped.
        /// </summary>
        private async Task DeleteAccountAsync()
        {
            _tealiumManager.TrackView("DeleteAccount", TeliumTrackViewDictionary.DeleteAccount);
            _tealiumManager.TrackEvent(TealiumEventName.ProfileDeleteAccountEvent, TealiumTrackEventDictionary.ProfileDeleteAccountButton);
            var answer = await _dialogService.ShowAsync(Strings.DeleteAccountTitle, Strings.DeleteAccountMessage,
                Strings.Ok.ToUpper(), Strings.Cancel.ToUpper(), true).ConfigureAwait(true);
            if (answer == true)
            {
                try
                {
                    // The OK event is tracked before the request, so it is recorded even when the
                    // delete fails.
                    _tealiumManager.TrackEvent(TealiumEventName.DeleteAccountOkEvent, TealiumTrackEventDictionary.DeleteAccountOkButton);
                    await _profileService.DeleteAccountAsync().ConfigureAwait(false);
                }
                catch (UnauthorisedException unauthorisedException)
                {
                    await _dialogService.ShowUnauthorisedErrorAsync(_dispatcher, unauthorisedException.Message).ConfigureAwait(true);
                    return;
                }
                catch (Exception)
                {
                    await _dialogService.ShowUnexpectedErrorAsync(_dispatcher).ConfigureAwait(false);
                    return;
                }

                await _navigationService.RefreshTabBarAndNavigateToProfileAsync(_messenger, this).ConfigureAwait(true);
            }
            else
                _tealiumManager.TrackEvent(TealiumEventName.DeleteAccountCancelEvent, TealiumTrackEventDictionary.DeleteAccountCancelButton);

        }

        private Task GoToEditAddressAsync()
        {
            _tealiumManager.TrackEvent(TealiumEventName.ProfileAddressEvent, TealiumTrackEventDictionary.ProfileAddressButton);
            return _navigationService.Navigate<EditDeliveryAddressViewModel>();
        }

        private Task GoToEditSafePlaceAsync()
        {
            _tealiumManager.TrackEvent(TealiumEventName.ProfileSafePlaceEvent, TealiumTrackEventDictionary.ProfileSafePlaceButton);
            return _navigationService.Navigate<EditSafePlaceViewModel>();
        }

        private Task GoToEditNeighbourAsync()
        {
            _tealiumManager.TrackEvent(TealiumEventName.ProfileNeighbourEvent, TealiumTrackEventDictionary.ProfileNeighbourButton);
            return _navigationService.Navigate<EditNeighbourViewModel>();
        }

        private async Task GoToEditPreferredPostOfficeAsync()
        {
            _tealiumManager.TrackEvent(TealiumEventName.ProfilePreferredPostOfficeEvent, TealiumTrackEventDictionary.ProfilePreferredPostOfficeButton);
            // IsLoading stays raised until the Navigate task completes, covering the time the next
            // screen takes to open.
            IsLoading = true;
            await _navigationService.Navigate<EditPreferredPostOfficeViewModel>();
            IsLoading = false;
        }

        private async Task GoToAccessibilityAsync()
        {
            // Same loading pattern as the preferred post office command, without an analytics
            // event.
            IsLoading = true;
            await _navigationService.Navigate<AccessibilityViewModel>();
            IsLoading = false;
        }
    }
}
