/*
 * Neighbour step of a multi-page flow on top of BaseNeighbourViewModel. Saving only caches the
 * neighbour locally through CacheNeighbourAsync, with no server call. Both back and a completed
 * save return to AdditionalAddressViewModel.
 */
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.Navigation;
using QUAMELIN.MyParcelLive.Core.Analytics;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Helpers;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.NeighbourViewModels
{
    public class NeighbourViewModel : BaseNeighbourViewModel
    {
        public NeighbourViewModel(IMvxNavigationService navigationService,
            IAddressService addressService,
            IDialogService dialogService,
            IMvxMainThreadAsyncDispatcher dispatcher,
            ITealiumManager tealiumManager) : base(navigationService, addressService, dialogService, dispatcher, tealiumManager) {}
        
        protected override Task NavigateBackAsync()
        {
            return NavigationService.NavigateBackToAsync<AdditionalAddressViewModel>(this);
        }

        /// <summary>
        /// Any exception from caching reaches SaveAsync, which shows a dialog and skips
        /// NavigateNextAsync.
        /// </summary>
        protected override Task SaveNeighbourAsync(Neighbour neighbour)
        {
            return AddressService.CacheNeighbourAsync(neighbour);
        }

        protected override Task NavigateNextAsync()
        {
            return NavigationService.NavigateBackToAsync<AdditionalAddressViewModel>(this);
        }
    }
}
