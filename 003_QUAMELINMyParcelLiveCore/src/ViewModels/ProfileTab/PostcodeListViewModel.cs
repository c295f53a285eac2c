/*
 * Shows the addresses found for a postcode and lets the user pick one or enter an address by hand.
 * Initialize reads the postcode left in ProfileDataBroker and loads the matching addresses into
 * Items. Both ways forward open DeliveryAddressViewModel after writing to the broker. The broker
 * then holds either the picked address with an empty postcode, or the searched postcode with no
 * address.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using QUAMELIN.MyParcelLive.Core.Application.Exceptions;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Helpers;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.DeliveryAddress;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab
{
    public class PostcodeListViewModel : MvxViewModel
    {
        private readonly IAddressService _addressService;
        private readonly IMvxNavigationService _navigationService;
        private readonly IDialogService _dialogService;
        private readonly IMvxMainThreadAsyncDispatcher _dispatcher;

        /// <summary>
        /// Copy of the broker postcode taken at Initialize, so manual entry can write it back to
        /// the broker.
        /// </summary>
        private string _postcode;
        private MvxObservableCollection<DeliveryAddressItem> _items;

        public PostcodeListViewModel(IAddressService addressService,
            IMvxNavigationService navigationService,
            IDialogService dialogService,
            IMvxMainThreadAsyncDispatcher dispatcher)
        {
            _addressService = addressService;
            _navigationService = navigationService;
            _dialogService = dialogService;
            _dispatcher = dispatcher;
        }

        public override async Task Initialize()
        {
            try
            {
                _postcode = ProfileDataBroker.Postcode;
                var result = await _addressService.GetAddressesByPostcodeAsync(_postcode).ConfigureAwait(false);
                // If the lookup throws, Items stays null and only an error dialog is shown.
                Items = new MvxObservableCollection<DeliveryAddressItem>(result);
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
        public IMvxAsyncCommand CloseRegistrationCommand => new MvxAsyncCommand(CloseRegistrationAsync);
        public IMvxAsyncCommand NavigateBackToSearchPostcodeCommand => new MvxAsyncCommand(NavigateToSearchPostcodeAsync);
        public IMvxAsyncCommand EnterAddressManuallyCommand => new MvxAsyncCommand(EnterAddressManuallyAsync);
        /// <summary>
        /// Each get builds a new command instance; the selected row arrives as the command
        /// parameter.
        /// </summary>
        public IMvxAsyncCommand<DeliveryAddressItem> ShowPostcodeDetailsCommand =>
            new MvxAsyncCommand<DeliveryAddressItem>(ShowPostcodeDetailsAsync);
        public MvxObservableCollection<DeliveryAddressItem> Items
        {
            get => _items;
            set => SetProperty(ref _items, value);
        }

        private Task NavigateToSearchPostcodeAsync()
        {
            // Goes back by opening SearchPostcodeViewModel through Navigate rather than closing
            // this screen.
            return _navigationService.Navigate<SearchPostcodeViewModel>();
        }
        private Task ShowPostcodeDetailsAsync(DeliveryAddressItem selectedItem)
        {
            ProfileDataBroker.DeliveryAddressItem = selectedItem;
            // Clearing the postcode leaves the selected item as the only address data in the
            // broker.
            ProfileDataBroker.Postcode = string.Empty;

            return _navigationService.Navigate<DeliveryAddressViewModel>();
        }

        private Task EnterAddressManuallyAsync()
        {
            ProfileDataBroker.Postcode = _postcode;
            // Cleared so no earlier selection is carried into manual entry.
            ProfileDataBroker.DeliveryAddressItem = null;

            return _navigationService.Navigate<DeliveryAddressViewModel>();
        }

        private Task CloseRegistrationAsync()
        {
            return _navigationService.CloseRegistrationAsync();
        }
    }
}
