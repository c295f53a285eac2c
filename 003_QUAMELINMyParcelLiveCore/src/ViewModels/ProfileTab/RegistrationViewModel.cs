/*
 * Collects first name, last name, email and phone number, rerunning every check whenever any one
 * field changes and keeping per-field messages in Errors plus an overall IsFormValid flag.
 * Submitting does not register directly: it opens a captcha page, and the captcha result comes
 * back later as a CaptchaVerificationMessage on the main thread. ReceiveToken hands the message
 * content to VerifyCaptcha, which runs RegisterUser with it as the captcha token. RegisterUser
 * sends the details and token to the user service, keeps the email in ProfileDataBroker, and then
 * either opens PIN verification when the reply is blank or shows the reply as a server error. The
 * constructor records this instance as ProfileDataBroker.RegistrationFlow, and ReceiveToken acts
 * only while the instance recorded there is this one.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using MvvmCross.Plugin.Messenger;
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Exceptions;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Constants;
using QUAMELIN.MyParcelLive.Core.Enum;
using QUAMELIN.MyParcelLive.Core.Helpers;
using QUAMELIN.MyParcelLive.Core.Resources;
using QUAMELIN.MyParcelLive.Core.ViewModels.Common;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.PinVerification;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab
{
    public class RegistrationViewModel : MvxViewModel
    {
        /// <summary>
        /// Maximum length of each name; a longer name gets the MaxLengthError text formatted with
        /// this number, e.g. a 36-character first name shows the error with 35.
        /// </summary>
        public const int NameMaxLength = 35;
        private readonly IMvxNavigationService _navigationService;
        private readonly IUserService _userService;
        private readonly ITealiumManager _tealiumManager;
        private readonly IDialogService _dialogService;
        private readonly IMvxMainThreadAsyncDispatcher _dispatcher;
        private string _firstName;
        private string _lastName;
        private string _email;
        private string _phoneNumber;
        private bool _isFormValid;
        private bool _isLoading;
        private bool _showSpinner;
        private bool _displayCaptcha;
        /// <summary>
        /// Holds the messenger subscription; MvvmCross messenger subscriptions are kept weakly by
        /// default, so the stored token is what keeps captcha results arriving.
        /// </summary>
        private MvxSubscriptionToken _receiveToken;
        /// <summary>
        /// Maps a property name (FirstName, LastName, Email or PhoneNumber) to its current message;
        /// a key is present only while that field is in error.
        /// </summary>
        private ObservableDictionary<string, string> _errors = new ObservableDictionary<string, string>();
        public IMvxAsyncCommand CloseRegistrationCommand => new MvxAsyncCommand(CloseRegistrationAsync);
        /// <summary>
        /// Bound as the submit action, this opens the captcha page; PIN verification is reached
        /// only after the captcha token arrives and registration succeeds.
        /// </summary>
        public IMvxAsyncCommand NavigateToPinVerificationCommand => new MvxAsyncCommand(ShowCaptchaAsync);
        public Action<bool> OnLoadingCaptcha { get; set; }
        public string FirstName
        {
            get => _firstName;
            set
            {
                SetProperty(ref _firstName, value);
                // Every field setter reruns the whole validation, so editing one field also
                // refreshes the errors and validity of the others.
                Validate();
            }
        }

        public string LastName
        {
            get => _lastName;
            set
            {
                SetProperty(ref _lastName, value);
                Validate();
            }
        }

        public string Email
        {
            get => _email;
            set
            {
                SetProperty(ref _email, value);
                Validate();
            }
        }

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

        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        public ObservableDictionary<string, string> Errors
        {
            get => _errors;
            set => SetProperty(ref _errors, value);
        }

        public bool ShowSpinner
        {
            get => _showSpinner;
            set => SetProperty(ref _showSpinner, value);
        }

        public RegistrationViewModel(
            IMvxNavigationService navigationService,
            IUserService userService,
            IDialogService dialogService,
            IMvxMainThreadAsyncDispatcher dispatcher,
            ITealiumManager tealiumManager,
            IMvxMessenger messenger)
        {
            _navigationService = navigationService;
            _userService = userService;
            _dialogService = dialogService;
            _dispatcher = dispatcher;
            _tealiumManager = tealiumManager;

            ProfileDataBroker.RegistrationFlow = this;
            _receiveToken =
                messenger.SubscribeOnMainThread<CaptchaVerificationMessage>(
                    ReceiveToken);
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            _tealiumManager.TrackView("Register",
                TeliumTrackViewDictionary.Register);
        }

        private void Validate()
        {
            // Validity starts true and each check below can only clear it, e.g. valid names and
            // email with an empty phone number still end false.
            IsFormValid = true;
            ValidateName(_firstName, nameof(FirstName));
            ValidateName(_lastName, nameof(LastName));
            ValidateEmail();
            ValidatePhoneNumber();
        }

        private void ValidateName(string field, string fieldName)
        {
            // An empty or null name disables submit and clears any error message, so a blank
            // field is never flagged as a length error.
            if (!(field?.Length > 0))
            {
                Errors.Remove(fieldName);
                IsFormValid = false;
                return;
            }

            // A 35-character name passes; a 36-character one fails and sets the message.
            var isValid = field.Length <= NameMaxLength;
            UpdateErrorMessages(isValid, fieldName, string.Format(Strings.MaxLengthError, NameMaxLength));
        }

        private void ValidatePhoneNumber()
        {
            // An empty phone number disables submit; a null one shows no message, while an empty
            // but non-null one is still matched against the pattern below.
            if (!(_phoneNumber?.Length > 0))
            {
                IsFormValid = false;
            }

            // Null means the field was never set, so no message is shown for it.
            if (_phoneNumber != null)
            {
                var isValid = _phoneNumber.CompliesWith(RegexPatterns.UkPhonePattern);

                UpdateErrorMessages(isValid, nameof(PhoneNumber), Strings.InvalidPhoneNumberError);
            }
        }

        private void ValidateEmail()
        {
            // Same handling as the phone number: empty disables submit, null skips the pattern
            // check and message.
            if (!(_email?.Length > 0))
            {
                IsFormValid = false;
            }

            if (_email != null)
            {
                var isValid = _email.CompliesWith(RegexPatterns.EmailPattern);
                UpdateErrorMessages(isValid, nameof(Email), Strings.InvalidEmailError);
            }
        }

        /// <summary>
        /// Adds or replaces the message when invalid and removes it when valid; validity is ANDed
        /// in, so one failing field keeps the form invalid for the rest of the pass.
        /// </summary>
        private void UpdateErrorMessages(bool isValid, string propertyName, string errorMessage)
        {
            if (!isValid)
            {
                Errors[propertyName] = errorMessage;
            }
            else if (Errors.ContainsKey(propertyName))
            {
                Errors.Remove(propertyName);
            }

            IsFormValid &= isValid;
        }

        private Task CloseRegistrationAsync()
        {
            // The close tap is tracked before the registration flow is left.
            _tealiumManager.TrackEvent(TealiumEventName.ButtonCloseEvent,
                TealiumTrackEventDictionary.CloseButton);
            return _navigationService.CloseRegistrationAsync();
        }

        /// <summary>
        /// Reached only through VerifyCaptcha, once a captcha token has arrived.
        /// </summary>
        private async Task RegisterUser(string captchaToken)
        {
            _tealiumManager.TrackEvent(TealiumEventName.SendPinEvent,
                TealiumTrackEventDictionary.SendPinButton);

            string responseInfo;
            try
            {
                // Each path below, success or either failure, clears IsLoading again.
                IsLoading = true;
                var user = new UserDetailsDto(_firstName, _lastName, _email, _phoneNumber);
                // With ConfigureAwait(false) the steps after this call may continue off the
                // captured context.
                responseInfo = await _userService.CreateBasicUserAsync(
                        user,
                        ProfileRequestType.Registration,
                        captchaToken)
                    .ConfigureAwait(false);

                // The email is stored in the broker only after the service call returned without
                // throwing.
                if (!string.IsNullOrEmpty(_email))
                {
                    ProfileDataBroker.UserEmail = _email;
                }
                IsLoading = false;
            }
            catch (UnauthorisedException unauthorisedException)
            {
                // Unauthorised failures show their own message, any other exception a generic one;
                // both stay on this screen and skip the reply check.
                IsLoading = false;
                await _dialogService.ShowUnauthorisedErrorAsync(
                        _dispatcher,
                        unauthorisedException.Message)
                    .ConfigureAwait(true);
                return;
            }
            catch (Exception)
            {
                IsLoading = false;
                await _dialogService.ShowUnexpectedErrorAsync(_dispatcher).ConfigureAwait(true);
                return;
            }

            // A blank or whitespace reply counts as success and leads to PIN entry; any other text
            // is shown as the server's error message.
            if (string.IsNullOrWhiteSpace(responseInfo))
            {
                await _navigationService.Navigate<PinVerificationViewModel>().ConfigureAwait(true);
                return;
            }

            await _dialogService.ShowServerErrorAsync(_dispatcher, responseInfo)
                .ConfigureAwait(true);
        }

        private async Task ShowCaptchaAsync()
        {
            // Sets the flag that lets ReceiveToken act on the next captcha message; registration
            // itself starts only from ReceiveToken.
            IsLoading = true;
            _displayCaptcha = true;
            await _navigationService.Navigate<CaptchaViewModel>();
            IsLoading = false;
        }

        private async Task VerifyCaptcha(string token)
        {
            // IsFormValid is cleared while registering and set back to true afterwards whatever
            // the outcome, without rerunning Validate.
            IsFormValid = false;
            await RegisterUser(token);
            IsFormValid = true;
        }

        private void ReceiveToken(CaptchaVerificationMessage message)
        {
            // The flag is cleared before registering, so a repeated captcha message for the same
            // display is ignored. Only the registration screen recorded in the broker registers,
            // so a closed one that had opened the captcha sends no second registration.
            // VerifyCaptcha is not awaited, so errors it throws are not seen here.
            if (_displayCaptcha && ProfileDataBroker.RegistrationFlow == this)
            {
                _displayCaptcha = false;
                VerifyCaptcha(message.Content);
            }
        }
    }
}
