/*
 * Safe-place page used while setting up an address: saving only caches the choice through the
 * address service, and both back and after-save return to the AdditionalAddressViewModel page.
 */
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.Navigation;
using QUAMELIN.MyParcelLive.Core.Analytics.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Interfaces;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using QUAMELIN.MyParcelLive.Core.Helpers;

namespace QUAMELIN.MyParcelLive.Core.ViewModels.ProfileTab.SafePlaceViewModels
{
    public class SafePlaceViewModel : BaseSafePlaceViewModel
    {
        public SafePlaceViewModel(
            IMvxNavigationService navigationService,
            IAddressService addressService,
            IDialogService dialogService,
            IMvxMainThreadAsyncDispatcher dispatcher,
            ITealiumManager tealiumManager)
            : base(navigationService, addressService, dialogService, dispatcher, tealiumManager)
        {
        }

        protected override Task NavigateBackAsync()
        {
            // Back returns to the same page as after-save, but without caching anything.
            return NavigationService.NavigateBackToAsync<AdditionalAddressViewModel>(this);
        }

        protected override Task SaveSafePlaceAsync(SafePlace safePlace)
        {
            // No server save happens here, so there is no success check; only a thrown exception
            // stops the return navigation.
            return AddressService.CacheSafePlaceAsync(safePlace);
        }

        protected override Task NavigateNextAsync()
        {
            return NavigationService.NavigateBackToAsync<AdditionalAddressViewModel>(this);
        }
    }
}
