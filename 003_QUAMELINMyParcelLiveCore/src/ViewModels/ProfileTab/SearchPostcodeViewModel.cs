/*
 * Postcode search step: the user types a postcode, the form counts as valid whenever it isn't
 * blank, and searching asks the address service whether the postcode has matches. With matches the
 * postcode is stored in ProfileDataBroker and the postcode list opens; with none an error is set
 * under PostcodeErrorName until the postcode is edited. Entering the address by hand instead
 * clears the broker's postcode and chosen address before the delivery address page opens.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using QUAMELIN.MyParcelLive.Core.Application.Exceptions;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Helpers;
using QUAMELIN.MyParcelLive.Core.Resources;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.DeliveryAddress;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab
{
    public class SearchPostcodeViewModel : MvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly IAddressService _addressService;
        private readonly IDialogService _dialogService;
        private readonly IMvxMainThreadAsyncDispatcher _dispatcher;
        private bool _isFormValid;
        /// <summary>
        /// Starts empty, and IsFormValid stays false until the first edit runs Validate.
        /// </summary>
        private string _postcode = string.Empty;
        private ObservableDictionary<string, string> _errors = new ObservableDictionary<string, string>();

        public IMvxAsyncCommand CloseRegistrationCommand => new MvxAsyncCommand(CloseRegistrationAsync);

        public IMvxAsyncCommand NavigateToPostcodeListCommand =>
            new MvxAsyncCommand(NavigateToPostcodeListAsync);

        public IMvxAsyncCommand EnterAddressManuallyCommand => new MvxAsyncCommand(EnterAddressManuallyAsync);

        public ObservableDictionary<string, string> Errors
        {
            get => _errors;
            // Raises the change itself instead of using SetProperty, so it notifies even when the
            // same dictionary is assigned again.
            set
            {
                _errors = value;
                RaisePropertyChanged(() => Errors);
            }
        }

        public bool IsFormValid
        {
            get => _isFormValid;
            set
            {
                SetProperty(ref _isFormValid, value);
            }
        }

        public string Postcode
        {
            get => _postcode;
            set
            {
                SetProperty(ref _postcode, value);
                Validate();
            }
        }

        public SearchPostcodeViewModel(IMvxNavigationService navigationService,
                                       IAddressService addressService,
                                       IDialogService dialogService,
                                       IMvxMainThreadAsyncDispatcher dispatcher)
        {
            _navigationService = navigationService;
            _addressService = addressService;
            _dialogService = dialogService;
            _dispatcher = dispatcher;
        }

        private Task EnterAddressManuallyAsync()
        {
            // Cleared so the manual entry page starts with no postcode or address left from an
            // earlier search.
            ProfileDataBroker.Postcode = string.Empty;
            ProfileDataBroker.DeliveryAddressItem = null;

            return _navigationService.Navigate<DeliveryAddressViewModel>();
        }

        private Task CloseRegistrationAsync()
        {
            // Leaves the registration flow; unlike the registration screen's close, no analytics
            // event is sent.
            return _navigationService.CloseRegistrationAsync();
        }

        private async Task NavigateToPostcodeListAsync()
        {
            bool isAnyPostcode;
            try
            {
                // ConfigureAwait(true) keeps the broker update, navigation and error update below
                // on the captured context.
                isAnyPostcode = await _addressService.CheckValidPostcodeAsync(_postcode).ConfigureAwait(true);
            }
            catch (UnauthorisedException ue)
            {
                // Both failure paths show a dialog and leave the postcode and its errors as they
                // were.
                await _dialogService.ShowUnauthorisedErrorAsync(_dispatcher, ue.Message)
                    .ConfigureAwait(true);
                return;
            }
            catch (Exception)
            {
                await _dialogService.ShowUnexpectedErrorAsync(_dispatcher).ConfigureAwait(true);
                return;
            }

            if (isAnyPostcode)
            {
                // Only a postcode that had matches is passed on through the broker.
                ProfileDataBroker.Postcode = _postcode;
                await _navigationService.Navigate<PostcodeListViewModel>().ConfigureAwait(true);
                return;
            }

            // No matches shows a postcode error, which stays until the user edits the postcode.
            UpdateError(true, Strings.PostcodeErrorName, Strings.PostcodeError);
        }

        /// <summary>
        /// Sets or replaces the message when in error and removes it otherwise; IsFormValid is not
        /// touched, so a postcode with no matches still leaves search enabled.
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
            // Only checks that something has been typed; whether the postcode exists is checked by
            // the service when the search runs, so an edit clears the error of the last search.
            IsFormValid = !string.IsNullOrWhiteSpace(_postcode);
            UpdateError(false, Strings.PostcodeErrorName, string.Empty);
        }
    }
}
