/*
 * Lets the user change the profile phone number, with a captcha step before saving. Initialize
 * loads the current number, and each edit re-runs Validate, which sets IsFormValid and
 * ShouldDisplayErrorMessage. Save opens the captcha screen and raises a flag. The captcha result
 * comes back as a messenger message, and it starts the save only while that flag is set. A
 * successful save moves on to PIN verification, and leaving goes through a popup only when the
 * number differs from the loaded one.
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
using QUAMELIN.MyParcelLive.Core.Constants;
using QUAMELIN.MyParcelLive.Core.Helpers;
using QUAMELIN.MyParcelLive.Core.ViewModels.Common;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.PinVerification;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab
{
    public class EditPhoneNumberViewModel : MvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly IDialogService _dialogService;
        private readonly IUserService _userService;
        private readonly IProfileService _profileService;

        /// <summary>
        /// Number loaded in Initialize; Validate and back navigation compare against it to tell an
        /// unchanged value from an edit.
        /// </summary>
        private string _previousPhoneNumber;
        private string _phoneNumber;
        private bool _isFormValid;
        private bool _shouldDisplayErrorMessage;
        private readonly IMvxMainThreadAsyncDispatcher _dispatcher;
        private readonly ITealiumManager _tealiumManager;
        /// <summary>
        /// Set only while the captcha screen opened by Save is pending, so a
        /// CaptchaVerificationMessage arriving at any other time is ignored.
        /// </summary>
        private bool _displayCaptcha;
        private bool _isLoading;
        /// <summary>
        /// Kept in a field because the MvvmCross messenger holds subscriptions weakly, and dropping
        /// the token would stop delivery of captcha results.
        /// </summary>
        private MvxSubscriptionToken _receiveToken;

        public string ErrorMessage { get; set; } = Resources.Strings.InvalidPhoneNumberError;

        public EditPhoneNumberViewModel(IMvxNavigationService navigationService,
            IDialogService dialogService,
            IUserService userService,
            IProfileService profileService,
            IMvxMainThreadAsyncDispatcher dispatcher,
            ITealiumManager tealiumManager,
            IMvxMessenger messenger)
        {
            _navigationService = navigationService;
            _dialogService = dialogService;
            _userService = userService;
            _profileService = profileService;
            _dispatcher = dispatcher;
            _tealiumManager = tealiumManager;
            _receiveToken = messenger.SubscribeOnMainThread<CaptchaVerificationMessage>(ReceiveToken);

        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            _tealiumManager.TrackView("EditPhoneNumber", TeliumTrackViewDictionary.EditPhoneNumber);
        }

        public override async Task Initialize()
        {
            // Stores this instance in the shared static broker before loading, so it is set even
            // if the load fails.
            ProfileDataBroker.EditPhoneNumberFlow = this;

            try
            {
                var userDetails = await _userService.GetUserDetailsAsync().ConfigureAwait(false);
                // The previous number must be set before PhoneNumber, because the setter runs
                // Validate, which compares the two. In this order the loaded number counts as
                // unchanged, giving IsFormValid true and no error.
                _previousPhoneNumber = userDetails.Phone;
                PhoneNumber = _previousPhoneNumber;
            }
            catch (Exception)
            {
                // On failure neither number is assigned, so both stay null.
                await _dialogService.ShowUnexpectedErrorAsync(_dispatcher).ConfigureAwait(true);
            }
        }

        public IMvxAsyncCommand NavigateBackToProfileCommand => new MvxAsyncCommand(NavigateBackToProfileAsync);
        public IMvxAsyncCommand SaveCommand => new MvxAsyncCommand(ShowCaptchaAsync);

        public string PhoneNumber
        {
            get => _phoneNumber;
            set
            {
                SetProperty(ref _phoneNumber, value);
                Validate();
            }
        }

        public bool IsFormValid
        {
            get => _isFormValid;
            set => SetProperty(ref _isFormValid, value);
        }

        public bool ShouldDisplayErrorMessage
        {
            get => _shouldDisplayErrorMessage;
            set
            {
                SetProperty(ref _shouldDisplayErrorMessage, value);
            }
        }

        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        /// <summary>
        /// Sends the number with the captcha token. A non-empty string from the service is a server
        /// error message: it is shown and the page stays open, while an empty or null result moves
        /// on to PIN verification. Unauthorised failures show the exception's message, and any
        /// other exception shows a generic error.
        /// </summary>
        private async Task SaveAsync(string token)
        {
            try
            {
                ProfileDataBroker.RegistrationFlow = this;

                _tealiumManager.TrackEvent(TealiumEventName.EditPhoneNumberContinueEvent, TealiumTrackEventDictionary.EditPhoneNumberContinueButton);
                var result = await _profileService.SetPhoneNumberAsync(PhoneNumber, token).ConfigureAwait(false);
                if (!string.IsNullOrEmpty(result))
                {
                    await _dialogService.ShowServerErrorAsync(_dispatcher, result).ConfigureAwait(true);
                    return;
                }

                await _navigationService.Navigate<EditPinVerificationViewModel>();
            }
            catch (UnauthorisedException unauthorisedException)
            {
                await _dialogService.ShowUnauthorisedErrorAsync(_dispatcher, unauthorisedException.Message).ConfigureAwait(true);
            }
            catch (Exception)
            {
                await _dialogService.ShowUnexpectedErrorAsync(_dispatcher).ConfigureAwait(true);
            }
        }

        private async Task NavigateBackToProfileAsync()
        {
            // Plain string comparison against the loaded number: any change, even one that fails
            // validation, closes through the popup path.
            if (PhoneNumber != _previousPhoneNumber)
            {
                await _navigationService.ClosePageWithPopupAsync(_dialogService, this).ConfigureAwait(true);
            }
            else
            {
                await _navigationService.Close(this).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Three cases in order. A value equal to the loaded number is valid with no error. An
        /// empty string is invalid with the error shown. Anything else is valid only when it
        /// matches the UK phone pattern, and the error shows exactly when it does not; for example,
        /// clearing the field gives IsFormValid false and ShouldDisplayErrorMessage true.
        /// </summary>
        private void Validate()
        {
            if (_phoneNumber == _previousPhoneNumber)
            {
                IsFormValid = true;
                ShouldDisplayErrorMessage = false;
            }
            else if (_phoneNumber?.Length == 0)
            {
                IsFormValid = false;
                ShouldDisplayErrorMessage = true;
            }
            else
            {
                IsFormValid =
                    _phoneNumber.CompliesWith(
                        RegexPatterns.UkPhonePattern);
                ShouldDisplayErrorMessage = !IsFormValid;
            }
        }

        private async Task ShowCaptchaAsync()
        {
            _displayCaptcha = true;
            await _navigationService.Navigate<CaptchaViewModel>();
        }

        private async Task VerifyCaptcha(string token)
        {
            // While the save runs, IsLoading is raised and IsFormValid lowered so the form reads
            // as not submittable. Both are reset afterwards whatever the outcome, since SaveAsync
            // handles its own exceptions.
            IsLoading = true;
            IsFormValid = false;
            await SaveAsync(token);
            IsLoading = false;
            IsFormValid = true;
        }

        private void ReceiveToken(CaptchaVerificationMessage message)
        {
            if (_displayCaptcha)
            {
                // Cleared before the save starts, so a repeated message cannot start a second
                // save.
                _displayCaptcha = false;
                VerifyCaptcha(message.Content);
            }
        }
    }
}
