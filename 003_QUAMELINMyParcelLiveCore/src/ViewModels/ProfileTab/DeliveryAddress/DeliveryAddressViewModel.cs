/*
 * Drives the delivery address step of a multi-page flow on top of BaseDeliveryAddressViewModel.
 * Back returns to SearchPostcodeViewModel. After a successful save, the additional address is
 * cleared on the server before moving on to AdditionalAddressViewModel. The form counts as valid
 * whenever street, city and postcode are all non-blank.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.Navigation;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Exceptions;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Helpers;
using QUAMELIN.MyParcelLive.Core.Resources;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.DeliveryAddress
{
    public class DeliveryAddressViewModel : BaseDeliveryAddressViewModel
    {
        public override string SaveBtnTitle { get; protected set; } = Strings.Next;

        public DeliveryAddressViewModel(IAddressService addressService,
                                        IMvxNavigationService navigationService,
                                        IDialogService dialogService,
                                        IMvxMainThreadAsyncDispatcher dispatcher,
                                        ITealiumManager tealiumManager) : base(addressService, navigationService, dialogService, dispatcher, tealiumManager) {}

        protected override Task NavigateBackAsync()
        {
            return NavigationService.Navigate<SearchPostcodeViewModel>();
        }

        /// <summary>
        /// If the clear fails, an error dialog is shown and the user stays on this page, although
        /// the address itself has already been saved.
        /// </summary>
        protected override async Task NavigateNextAsync()
        {
            try
            {
                await AddressService.SetNullAdditionalAddressAsync().ConfigureAwait(false);
            }
            catch (UnauthorisedException ex)
            {
                await DialogService.ShowUnauthorisedErrorAsync(Dispatcher, ex.Message).ConfigureAwait(true);
                return;
            }
            catch (Exception e)
            {
                await DialogService.ShowUnexpectedErrorAsync(Dispatcher).ConfigureAwait(false);
                return;
            }
            
            await NavigationService.Navigate<AdditionalAddressViewModel>().ConfigureAwait(true);
        }

        protected override void Validate()
        {
            // Driver notes are optional. Unlike the edit screen, there is no check for changes, so
            // an address loaded unchanged can still be submitted.
            IsFormValid = !string.IsNullOrWhiteSpace(City)
                          && !string.IsNullOrWhiteSpace(Street)
                          && !string.IsNullOrWhiteSpace(Postcode);
        }
    }
}
