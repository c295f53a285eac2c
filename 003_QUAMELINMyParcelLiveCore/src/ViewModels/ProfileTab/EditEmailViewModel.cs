/*
 * Edits the user's email address behind a captcha step. Initialize loads the current email as both
 * the baseline and the bound value, and each change to Email revalidates against that baseline and
 * an email pattern. The save command opens CaptchaViewModel and raises a flag. The captcha token
 * later arrives as a CaptchaVerificationMessage, and only while the flag is set is it passed on to
 * SaveAsync, which sends the email and token to the profile service. On success, the shared
 * ProfileDataBroker email is updated and the screen closes. A returned error string restores the
 * previous email there and shows the error.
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
using QUAMELIN.MyParcelLive.Core.Resources;
using QUAMELIN.MyParcelLive.Core.ViewModels.Common;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab
{
    public class EditEmailViewModel : MvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly IDialogService _dialogService;
        private readonly IUserService _userService;
        private readonly IProfileService _profileService;
        private readonly ITealiumManager _tealiumManager;
        private readonly IMvxMainThreadAsyncDispatcher _dispatcher;
        /// <summary>
        /// This is the baseline that Validate and NavigateBackToProfileAsync compare the edited
        /// Email against.
        /// </summary>
        private string _previousEmail;
        private string _email;
        private bool _isFormValid;
        private bool _shouldDisplayErrorMessage;
        /// <summary>
        /// The flag is set by ShowCaptchaAsync and cleared by the first token that arrives, so a
        /// token this screen did not ask for is ignored and one captcha yields at most one save.
        /// </summary>
        private bool _displayCaptcha;
        /// <summary>
        /// The token is kept in a field because an MvvmCross messenger subscription lasts only as
        /// long as its token stays referenced.
        /// </summary>
        private MvxSubscriptionToken _receiveToken;
        private bool _isLoading;

        public EditEmailViewModel(
            IMvxNavigationService navigationService,
            IDialogService dialogService,
            IUserService userService,
            IProfileService profileService,
            IMvxMainThreadAsyncDispatcher dispatcher,
            ITealiumManager tealiumManager, IMvxMessenger messenger)
        {
            _navigationService = navigationService;
            _dialogService = dialogService;
            _userService = userService;
            _profileService = profileService;
            _dispatcher = dispatcher;
            _tealiumManager = tealiumManager;
            // SubscribeOnMainThread delivers ReceiveToken on the main thread, so the IsLoading and
            // IsFormValid changes it triggers start there.
            _receiveToken = messenger.SubscribeOnMainThread<CaptchaVerificationMessage>(ReceiveToken);
        }

        public string ErrorMessage { get; set; } = Strings.InvalidEmailError;

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            _tealiumManager.TrackView("EditEmailAddress", TeliumTrackViewDictionary.EditEmailAddress);
        }

        public override async Task Initialize()
        {
            try
            {
                // Assigning Email below runs Validate. Because Email then equals the baseline, the
                // form starts valid with no error shown.
                var user = await _userService.GetUserDetailsAsync().ConfigureAwait(false);
                _previousEmail = user.Email;
                Email = _previousEmail;
            }
            catch (Exception)
            {
                await _dialogService.ShowUnexpectedErrorAsync(_dispatcher).ConfigureAwait(true);
            }
        }

        public IMvxAsyncCommand NavigateBackToProfileCommand =>
            new MvxAsyncCommand(NavigateBackToProfileAsync);

        public IMvxAsyncCommand SaveCommand =>
            new MvxAsyncCommand(ShowCaptchaAsync);

        public string Email
        {
            get => _email;
            set
            {
                SetProperty(ref _email, value);
                Validate();
            }
        }

        public bool IsFormValid
        {
            get => _isFormValid;
            set => SetProperty(ref _isFormValid, value);
        }

        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        public bool ShouldDisplayErrorMessage
        {
            get => _shouldDisplayErrorMessage;
            set => SetProperty(ref _shouldDisplayErrorMessage, value);
        }

        private async Task SaveAsync(string token)
        {
            try
            {
                _tealiumManager.TrackEvent(TealiumEventName.SaveAndSendVerificationEvent, TealiumTrackEventDictionary.SaveAndSendVerificationButton);
                // A null or empty return means the change succeeded, while any other string is a
                // server error message to display.
                var setEmailError = await _profileService.SetEmailAsync(Email, token).ConfigureAwait(false);

                if (!string.IsNullOrEmpty(setEmailError))
                {
                    // The broker is reset to the old address only when there was one, so an empty
                    // baseline leaves it untouched.
                    if (!string.IsNullOrEmpty(_previousEmail))
                    {
                        ProfileDataBroker.UserEmail = _previousEmail;
                    }

                    await _dialogService.ShowServerErrorAsync(_dispatcher, setEmailError).ConfigureAwait(true);
                    return;
                }

                if (!string.IsNullOrEmpty(Email))
                {
                    ProfileDataBroker.UserEmail = Email;
                }

                await _navigationService.Close(this).ConfigureAwait(true);
            }
            catch (UnauthorisedException ex)
            {
                await _dialogService.ShowUnauthorisedErrorAsync(_dispatcher, ex.Message).ConfigureAwait(true);
            }
            catch (Exception)
            {
                await _dialogService.ShowUnexpectedErrorAsync(_dispatcher).ConfigureAwait(true);
            }
        }

        private async Task NavigateBackToProfileAsync()
        {
            // Any difference from the baseline, even an emptied field, closes through
            // ClosePageWithPopupAsync rather than closing directly.
            if (Email != _previousEmail)
            {
                await _navigationService.ClosePageWithPopupAsync(_dialogService, this).ConfigureAwait(true);
            }
            else
            {
                await _navigationService.Close(this).ConfigureAwait(true);
            }
        }

        private void Validate()
        {
            if (_email == _previousEmail)
            {
                IsFormValid = true;
                ShouldDisplayErrorMessage = false;
                return;
            }

            if (_email?.Length == 0)
            {
                IsFormValid = false;
                ShouldDisplayErrorMessage = true;
                return;
            }

            IsFormValid = _email.CompliesWith(RegexPatterns.EmailPattern);
            ShouldDisplayErrorMessage = !IsFormValid;
        }

        private async Task ShowCaptchaAsync()
        {
            // The flag is raised before navigating, so the token message can only arrive after it
            // is set.
            _displayCaptcha = true;
            await _navigationService.Navigate<CaptchaViewModel>();
        }
        
        private async Task VerifyCaptcha(string token)
        {
            // IsFormValid is turned off and IsLoading on for the whole save. Afterwards both are
            // restored, with IsFormValid set back to true whatever the save's outcome.
            IsFormValid = false;
            IsLoading = true;
            await SaveAsync(token);
            IsLoading = false;
            IsFormValid = true;
        }
        
        private void ReceiveToken(CaptchaVerificationMessage message)
        {
            if(_displayCaptcha)
            {
                // Clearing the flag before the save starts means a second token arriving during
                // the save is ignored.
                _displayCaptcha = false;
                VerifyCaptcha(message.Content);
            }
        }
    }
}
