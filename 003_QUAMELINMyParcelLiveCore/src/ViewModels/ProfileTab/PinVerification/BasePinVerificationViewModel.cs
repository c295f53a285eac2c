/*
 * Drives a PIN confirmation screen. The entered PIN gates the confirm button. The confirm and
 * resend commands call the profile and user services, show failures through the dialog service and
 * keep server messages in Errors. After a successful check, the result picks one of two abstract
 * steps: recover an existing account when a profile comes back, or move on otherwise. Subclasses
 * supply the title, the close action and both of those steps. The base owns the loading state,
 * validation and error entries, and both commands clear IsLoading on every path.
 */
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Exceptions;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Helpers;
using QUAMELIN.MyParcelLive.Core.Helpers.Interfaces;
using QUAMELIN.MyParcelLive.Core.Resources;
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System;
using System.Threading.Tasks;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.PinVerification
{
    public abstract class BasePinVerificationViewModel : MvxViewModel
    {
        protected readonly IMvxNavigationService NavigationService;
        protected readonly IApplicationService ApplicationService;
        protected readonly IUserService UserService;
        protected readonly IProfileService ProfileService;
        protected readonly IDialogService DialogService;
        protected readonly IMvxMainThreadAsyncDispatcher Dispatcher;
        protected readonly ITealiumManager TealManager;
        private bool _isFormValid;
        private bool _isLoading;
        /// <summary>
        /// Holds messages keyed by Strings.ServerErrorName and Strings.ResendPinErrorName.
        /// UpdateError adds and removes entries in place, so the setter runs only when the whole
        /// dictionary is replaced.
        /// </summary>
        private ObservableDictionary<string, string> _errors = new ObservableDictionary<string, string>();
        private string _pinCode = string.Empty;
        private bool _displayCaptcha;

        public abstract string PageTitle { get; }

        protected BasePinVerificationViewModel(IMvxNavigationService navigationService,
            IUserService userService,
            IApplicationService applicationService,
            IProfileService profileService,
            IDialogService dialogService,
            IMvxMainThreadAsyncDispatcher dispatcher,
            ITealiumManager tealiumManager)
        {
            NavigationService = navigationService;
            UserService = userService;
            ApplicationService = applicationService;
            ProfileService = profileService;
            DialogService = dialogService;
            Dispatcher = dispatcher;
            TealManager = tealiumManager;
        }

        /// <summary>
        /// Each read of these properties builds a new MvxAsyncCommand around the same method, so
        /// every read returns a fresh instance.
        /// </summary>
        public IMvxAsyncCommand ClosePageCommand => new MvxAsyncCommand(ClosePageAsync);
        public IMvxAsyncCommand ResendPinCommand => new MvxAsyncCommand(ResendPinAsync);
        public IMvxAsyncCommand ConfirmPinCommand => new MvxAsyncCommand(ConfirmPinAsync);

        public ObservableDictionary<string, string> Errors
        {
            get => _errors;
            set
            {
                _errors = value;
                // Raised by hand because this setter does not use SetProperty, so it fires even
                // when the same dictionary is assigned again.
                RaisePropertyChanged(() => Errors);
            }
        }

        public bool IsFormValid
        {
            get => _isFormValid;
            set => SetProperty(ref _isFormValid, value);
        }

        public string PinCode
        {
            get => _pinCode;
            set
            {
                // Validate runs after every assignment, even one that SetProperty treats as
                // unchanged, so IsFormValid always matches the current PIN.
                SetProperty(ref _pinCode, value);
                Validate();
            }
        }

        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        protected abstract Task ClosePageAsync();
        protected abstract Task NavigateToNextPageAsync();
        protected abstract Task RecoverAccountAsync(UserProfileResponseDto profileData);

        private async Task ConfirmPinAsync()
        {
            string pinError = default;
            UserProfileResponseDto profileData = default;

            // Tracked before the call, so a tap is counted even when the check later fails or
            // throws.
            TealManager.TrackEvent(TealiumEventName.ConfirmButtonEvent, TealiumTrackEventDictionary.ConfirmButton);

            try
            {
                // The service returns a pair: a PIN error message, profile data for an account to
                // recover, or neither.
                IsLoading = true;
                (pinError, profileData) = await ProfileService.CheckPinAndRetrieveAccountAsync(_pinCode).ConfigureAwait(true);
                IsLoading = false;
            }
            catch (UnauthorisedException ue)
            {
                // The unauthorised case has to come first, because the language does not allow a
                // general catch ahead of a more specific one. Both catch paths clear the spinner
                // before the dialog and return without touching Errors.
                IsLoading = false;
                await DialogService.ShowUnauthorisedErrorAsync(Dispatcher, ue.Message).ConfigureAwait(true);
                return;
            }
            catch (Exception)
            {
                IsLoading = false;
                await DialogService.ShowUnexpectedErrorAsync(Dispatcher).ConfigureAwait(true);
                return;
            }

            // Checked in order. A non-blank PIN error wins even if profile data also came back:
            // (message, profile) shows the message, (null, profile) recovers the account, and
            // (null, null) moves on. An earlier server error is not removed on this path.
            if (!string.IsNullOrWhiteSpace(pinError))
            {
                UpdateError(true, Strings.ServerErrorName, pinError);
            }
            else if (profileData != null)
            {
                await RecoverAccountAsync(profileData).ConfigureAwait(false);
            }
            else
            {
                await NavigateToNextPageAsync().ConfigureAwait(true);
            }
        }

        private async Task ResendPinAsync()
        {
            string response = default;
            // Clears the server error from a previous confirm and the error of a previous resend, so
            // only the resend result is shown.
            UpdateError(false, Strings.ServerErrorName, string.Empty);
            UpdateError(false, Strings.ResendPinErrorName, string.Empty);
            TealManager.TrackEvent(TealiumEventName.ReSendPinEvent, TealiumTrackEventDictionary.ReSendPinButton);

            try
            {
                IsLoading = true;
                response = await UserService.ResendPinAsync().ConfigureAwait(true);
                IsLoading = false;
            }
            catch (UnauthorisedException ue)
            {
                IsLoading = false;
                await DialogService.ShowUnauthorisedErrorAsync(Dispatcher, ue.Message).ConfigureAwait(true);
                return;
            }
            catch (Exception)
            {
                IsLoading = false;
                await DialogService.ShowUnexpectedErrorAsync(Dispatcher).ConfigureAwait(true);
                return;
            }

            // A blank response means the resend went through and nothing is shown. Any other text
            // goes under the resend error key.
            if (!string.IsNullOrWhiteSpace(response))
            {
                UpdateError(true, Strings.ResendPinErrorName, response);
            }
        }

        /// <summary>
        /// Adds or overwrites the entry when isInError is true. Otherwise it removes the entry if
        /// present, so clearing a key that was never set does nothing, and errorMessage is ignored.
        /// </summary>
        private void UpdateError(bool isInError, string propertyName, string errorMessage)
        {
            if (isInError)
            {
                Errors[propertyName] = errorMessage;
            }
            else if (Errors.ContainsKey(propertyName))
            {
                Errors.Remove(propertyName);
            }
        }

        private void Validate()
        {
            // Only checks for at least one non-whitespace character: "  " gives false and "1"
            // gives true. Length and digits are not checked.
            IsFormValid = !string.IsNullOrWhiteSpace(_pinCode);
        }
    }
}
