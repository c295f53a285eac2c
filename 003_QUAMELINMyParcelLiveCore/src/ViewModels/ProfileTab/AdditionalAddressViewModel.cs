/*
 * Shows and saves three additional delivery options: a safe place, a neighbour and a preferred
 * post office. When the view appears, it reads each option from the address service into a
 * bindable string. Its commands open the editor screen for each option, go back, or close. Saving
 * writes all three options from the service's cache in parallel, each under a retry policy. Only
 * when every save succeeds does it set a static flag on MainViewModel and refresh the tab bar to
 * the profile. Failures go to the dialog service, split between unauthorised errors and any other
 * error.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Polly;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Exceptions;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Helpers;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.DeliveryAddress;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.NeighbourViewModels;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.PreferredPostOfficeViewModels;
using QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.SafePlaceViewModels;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab
{
    public class AdditionalAddressViewModel : MvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly IAddressService _addressService;
        private readonly IMvxMessenger _messenger;
        private readonly IDialogService _dialogService;
        private readonly IMvxMainThreadAsyncDispatcher _dispatcher;
        /// <summary>
        /// These backing fields hold the display text for the three options, and each stays null
        /// until ViewAppearing finds a matching record.
        /// </summary>
        private string _safePlace;
        private string _neighbour;
        private string _preferredPostOffice;

        public AdditionalAddressViewModel(
            IMvxNavigationService navigationService,
            IAddressService addressService,
            IMvxMessenger messenger,
            IMvxMainThreadAsyncDispatcher dispatcher,
            IDialogService dialogService)
        {
            _navigationService = navigationService;
            _addressService = addressService;
            _messenger = messenger;
            _dispatcher = dispatcher;
            _dialogService = dialogService;
        }

        /// <summary>
        /// Each lookup is awaited in turn. A null result leaves the matching property
        /// unchanged, and any exception shows the generic error dialog.
        /// </summary>
        public override async void ViewAppearing()
        {
            try
            {
                // The lookups run one after another, so if the neighbour lookup throws, SafePlace
                // has already been updated and keeps its new value.
                var safePlace = await _addressService.GetSafePlaceDetailsAsync().ConfigureAwait(true);
                if (safePlace != null)
                {
                    SafePlace = safePlace.SafePlaceLocation;
                }

                var neighbour = await _addressService.GetNeighbourDetailsAsync().ConfigureAwait(true);
                if (neighbour != null)
                {
                    Neighbour = neighbour.Address;
                }

                var postOffice = await _addressService.GetPostOfficeDetailsAsync().ConfigureAwait(true);
                if (postOffice != null)
                {
                    PreferredPostOffice = postOffice.LocationName;
                }
            }
            catch (Exception)
            {
                _dialogService.ShowUnexpectedErrorAsync(_dispatcher).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Each command getter builds a new MvxAsyncCommand on every read, so two reads return two
        /// distinct command objects.
        /// </summary>
        public IMvxAsyncCommand CloseRegistrationCommand =>
            new MvxAsyncCommand(CloseRegistrationAsync);

        public IMvxAsyncCommand NavigateBackToDeliveryAddressCommand =>
            new MvxAsyncCommand(NavigateBackToDeliveryAddressAsync);

        public IMvxAsyncCommand SaveAdditionalAddressCommand =>
            new MvxAsyncCommand(SaveAdditionalAddressAsync);

        public IMvxAsyncCommand NavigateToSafePlaceCommand =>
            new MvxAsyncCommand(NavigateToSafePlaceAsync);

        public IMvxAsyncCommand NavigateToNeighbourCommand =>
            new MvxAsyncCommand(NavigateToNeighbourAsync);

        public IMvxAsyncCommand NavigateToPreferredPostOfficeCommand =>
            new MvxAsyncCommand(NavigateToPreferredPostOfficeAsync);

        public string SafePlace
        {
            get => _safePlace;
            // SetProperty only raises a change notification when the new text differs from the
            // stored one.
            set => SetProperty(ref _safePlace, value);
        }

        public string Neighbour
        {
            get => _neighbour;
            set => SetProperty(ref _neighbour, value);
        }

        public string PreferredPostOffice
        {
            get => _preferredPostOffice;
            set => SetProperty(ref _preferredPostOffice, value);
        }

        private Task CloseRegistrationAsync()
        {
            // The returned task is handed straight to the command, so the command completes when
            // the close does.
            return _navigationService.CloseAdditionalAddressAsync();
        }

        private Task NavigateBackToDeliveryAddressAsync()
        {
            return _navigationService.Navigate<DeliveryAddressViewModel>();
        }

        private Task NavigateToSafePlaceAsync()
        {
            return _navigationService.Navigate<SafePlaceViewModel>();
        }

        private Task NavigateToNeighbourAsync()
        {
            return _navigationService.Navigate<NeighbourViewModel>();
        }

        private Task NavigateToPreferredPostOfficeAsync()
        {
            return _navigationService.Navigate<PreferredPostOfficeViewModel>();
        }

        private async Task SaveAdditionalAddressAsync()
        {
            try
            {
                // The policy catches any exception and retries up to three times with a fixed
                // one-second wait. A save that keeps failing therefore runs four times, pausing
                // one second before attempts two, three and four, and then rethrows its last
                // exception.
                var policy = Policy.Handle<Exception>()
                    .WaitAndRetryAsync(3, retryAttempt => TimeSpan.FromMilliseconds(1000));

                // All three saves start at once, and WhenAll waits for every one of them. If more
                // than one fails, the await rethrows the exception of the earliest task in this
                // list. For example, a generic error from the safe-place save plus an
                // UnauthorisedException from the neighbour save shows the unexpected-error dialog.
                // A save that succeeded is not undone when another save fails.
                await Task.WhenAll(
                    policy.ExecuteAsync(async () => await _addressService.SaveSafePlaceFromCacheAsync()),
                    policy.ExecuteAsync(async () => await _addressService.SaveNeighbourFromCacheAsync()),
                    policy.ExecuteAsync(async () => await _addressService.SavePostOfficeFromCacheAsync())).ConfigureAwait(false);
            }
            catch (UnauthorisedException ex)
            {
                await _dialogService.ShowUnauthorisedErrorAsync(_dispatcher, ex.Message).ConfigureAwait(true);
                return;
            }
            catch (Exception)
            {
                await _dialogService.ShowUnexpectedErrorAsync(_dispatcher).ConfigureAwait(true);
                return;
            }

            // The flag is static on MainViewModel, so it outlives this view model, and it is set
            // only on this success path, after all three saves finished.
            MainViewModel.ShouldDisplayAccountConfirmationPopup = true;
            await _navigationService.RefreshTabBarAndNavigateToProfileAsync(_messenger, this).ConfigureAwait(true);
        }
    }
}
